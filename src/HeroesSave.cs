/*
 * Serializable snapshot of every hero's saved state. PrepareHeroesToSave copies Hero.HeroesList
 * into HeroValues entries. SetLoadedHeroes writes loaded entries back onto existing heroes matched
 * by type, so Hero.Init must have run first.
 */
using System.Collections.Generic;

[System.Serializable]
public class HeroesSave
{
    [System.Serializable]
    public struct HeroValues
    {
        public HeroType HeroType;
        public int[] SkillLevels;
        public bool Bought;
        public int Level;
        public float Experience;
        public ItemType[] Equipment;
    }

    public List<HeroValues> HeroesList = new List<HeroValues>();

    public static HeroesSave Instance = new HeroesSave();

    public HeroesSave()
    {
    }

    public void PrepareHeroesToSave()
    {
        List<HeroValues> newList = new List<HeroValues>();

        foreach (Hero h in Hero.HeroesList)
        {
            newList.Add(new HeroValues()
            {
                HeroType = h.mData.mType,
                SkillLevels = new int[] { h.Skill[0].Level, h.Skill[1].Level, h.Skill[2].Level },
                Bought = h.Bought,
                Level = h.Level,
                Experience = h.Experience,
                Equipment = h.Equipment
            });
        }
        // The list is replaced, not appended to, so each call holds only the current heroes.
        HeroesList = newList;
    }

    public void SetLoadedHeroes(List<HeroValues> values)
    {
        foreach (HeroValues value in values)
        {
            Hero hero = Hero.HeroesList.Find(x => x.mData.mType == value.HeroType);
            hero.Bought = value.Bought;
            hero.Level = value.Level;
            hero.Experience = value.Experience;
            hero.Equipment = value.Equipment;

            // Skill levels are restored by index, so the saved order must match the order of the
            // Skill array.
            for (int a = 0; a < value.SkillLevels.Length; a++)
            {
                hero.Skill[a].Level = value.SkillLevels[a];
            }
        }
    }

}
