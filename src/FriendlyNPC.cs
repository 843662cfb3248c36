using System.Collections;

/// <summary>
/// A merchant in the city: its world button opens the dialogue, and Yes opens its shop or, for the
/// banker, the warehouse beside the inventory.
/// </summary>
public class FriendlyNPC : Character
{
    public FriendlyData.NPCType Type;

    public FriendlyData mData
    {
        get { return FriendlyData.Get(Type); }
    }

    public override void onCanvas()
    {
        ManagerUI.GetPanel<PanelDialogue>().Set(this, onYes);
        ManagerUI.GetPanel<PanelDialogue>().Show();
    }

    private void onYes()
    {
        if (mData.Sells == null)
        {
            ManagerUI.GetPanel<PanelWarehouse>().Show();
            return;
        }

        ManagerUI.GetPanel<PanelBuy>().Show();
        ManagerUI.GetPanel<PanelBuy>().Set(Content.Items.Data.FindAll(mData.Sells));
    }

    protected override IEnumerator NormalCasterAttack()
    {
        yield break;
    }

    protected override IEnumerator NormalMeleeAttack()
    {
        yield break;
    }
}
