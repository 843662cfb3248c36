/// <summary>
/// The hero the player takes to the world map and the fights.
/// </summary>
[System.Serializable]
public class Team
{
    public static Team Instance = new Team();

    public HeroType ActiveHero = HeroType.None;

    public Team()
    {
    }
}
