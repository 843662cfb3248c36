/// <summary>
/// Opens the end of a won fight: the loot and the mission summary.
/// </summary>
public class PanelBeforeEnd : Panel
{
    public override void Show()
    {
        ManagerUI.GetPanel<PanelLoot>().Show();
        ManagerUI.GetPanel<PanelEndMission>().Show();
        ManagerUI.GetPanel<PanelEndMission>().Set();
    }
}
