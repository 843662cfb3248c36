/*
 * Drives the mission buttons on the world map, one for each child that has a "Button" object.
 * Awake hooks each button to open the mission info panel for its child index. Start colours the
 * buttons by the player's progress: green for the current mission, brown for earlier ones and red
 * for later ones. Only the current and earlier missions can be clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldMissions : MonoBehaviour
{
    private Button[] mMission;

    void Awake()
    {
        Language.Set(Player.Instance.LanguageType);

        // The array is sized by child count so that each slot index equals its child index;
        // children without a Button leave a null slot, which both loops skip.
        mMission = new Button[this.transform.childCount];

        for (int i = 0; i < mMission.Length; i++)
        {
            if (!transform.GetChild(i).Find("Button"))
                continue;

            mMission[i] = transform.GetChild(i).Find("Button").GetComponent<Button>();
            mMission[i].onClick.RemoveAllListeners();
            // A copy of the loop variable gives each listener its own index instead of the final
            // loop value.
            int id = i;
            mMission[i].onClick.AddListener(() => onClick(id));
        }
    }

    void Start()
    {
        SetActiveMissions();
    }

    void SetActiveMissions()
    {
        for (int i = 0; i < mMission.Length; i++)
        {
            if (!transform.GetChild(i).Find("Button"))
                continue;

            bool currentMission = i == Player.Instance.Mission;

            if (currentMission)
            {
                mMission[i].image.sprite = Content.GetIcon("CircleGreen");
            }
            else if (i < Player.Instance.Mission)
            {
                mMission[i].image.sprite = Content.GetIcon("CircleBrown");
            }
            else
            {
                mMission[i].image.sprite = Content.GetIcon("CircleRed");
            }

            // With Mission 3, indices 0 to 3 are clickable and show their 1-based level number,
            // while later ones show the lock instead.
            mMission[i].interactable = i <= Player.Instance.Mission;
            mMission[i].GetComponent<Animator>().enabled = currentMission;

            if (mMission[i].transform.Find("Level"))
            {
                mMission[i].transform.Find("Level").GetComponent<Text>().text = (i + 1).ToString();
                mMission[i].transform.Find("Level").gameObject.SetActive(mMission[i].interactable);
            }

            if (mMission[i].transform.Find("Lock"))
            {
                mMission[i].transform.Find("Lock").gameObject.SetActive(!mMission[i].interactable);
            }
        }
    }

    void onClick(int id)
    {
        // The child index is passed straight through as the mission ID.
        ManagerUI.GetPanel<PanelMissionInfo>().Set(Mission.GetMission(id));
        ManagerUI.GetPanel<PanelMissionInfo>().Show();
        Audio.PlayOneTime(SoundType.UIClick_Loud);
    }
}
