/// <summary>
/// Holds one wave's enemies, either as a given array or built as count entries of one type with
/// their other fields left at default values.
/// </summary>
public class Wave
{
    public Wave(GameDataScriptable.MissionEnemy[] enemies)
    {
        Enemies = enemies;
    }

    public Wave(EnemyType type, int count)
    {
        Enemies = new GameDataScriptable.MissionEnemy[count];
        for (int i = 0; i < Enemies.Length; i++)
        {
            Enemies[i] = new GameDataScriptable.MissionEnemy() { Type = type };
        }
    }

    public GameDataScriptable.MissionEnemy[] Enemies { get; set; }
}
