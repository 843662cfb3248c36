/*
 * Provides test shortcuts for player progress: pressing Z sets the mission counter to 26 and
 * grants gold, diamonds and 90 in each of three skills, and the other public methods grant smaller
 * parts of the same.
 */
using UnityEngine;
using static Player;

public class TestUTIL : MonoBehaviour
{
    public void CompleteAllLevelsLevel()
    {
        Player.Instance.Mission = 26;
        Player.AddGold(10000);
        Player.AddDiamond(10000);

        Player.AddAlchemy(90);
        Player.AddCrafting(90);
        Player.AddFarming(90);
    }

    public void AddSkills()
    {
        Player.AddFarming();
        Player.AddCrafting();
        Player.AddAlchemy();
    }

    public void GoldAndDiamonds()
    {
        Player.AddGold(10000);
        Player.AddDiamond(10000);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Z))
        {
            CompleteAllLevelsLevel();
        }
    }

}
