/*
 * Briefing for a mission. Set writes the title and four info lines, then rebuilds the drop list
 * from the item drops of each enemy in the mission, one slot per item type with its drop chance.
 * onFight picks the fight scene by map, passes the waves and mission ID to Fight, saves the world
 * and loads that scene after a fade.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class PanelMissionInfo : Panel
{
  /// <summary>
  /// Awake replaces this array with the Text components under Info. Set writes to the first four,
  /// so Info needs at least four of them.
  /// </summary>
  private Text[] _info = new Text[4];
  [System.NonSerialized]
  public List<Item> mItems = new List<Item>();
  private Mission mMission;
  private Text _title;

  public override void Awake()
  {
    base.Awake();
    this.SetPosition(Vector2.zero);
    this._title = this.transform.Find("TitleFrame/Title").GetComponent<Text>();
    this._info = this.transform.Find("Info").GetComponentsInChildren<Text>();
    this.InitDropItems();
  }

  private void InitDropItems()
  {
    if (this.mItems.Count != 0)
      return;
    for (int index = 0; index < this.transform.Find("Items").childCount; ++index)
    {
      Item slot = this.transform.Find("Items").GetChild(index).GetComponent<Item>();
      this.mItems.Add(slot);
      slot.Slot = SlotType.None;
    }
  }

  public void Set(Mission mission)
  {
    this.mMission = mission;
    // Mission IDs are zero-based, so the title shows ID + 1.
    this._title.text = Language.GetString<int>(TranslateState.MissionNumber, mission.ID + 1);
    this._info[0].text = Language.GetString(TranslateState.MissionLocation, this.GetLocationTranslate());
    this._info[1].text = Language.GetString<int>(TranslateState.MissionWaves, mission.WavesCount);
    this._info[2].text = Language.GetString<int>(TranslateState.MissionEnemiesCount, mission.EnemiesCount);
    // Reads MinMaxLevel at indices 0 and 1, so it needs at least two entries.
    this._info[3].text = Language.GetString<int>(TranslateState.MissionEnemiesLevel, mission.MinMaxLevel[0], mission.MinMaxLevel[1]);
    this.SetDroplist();
  }

  private string GetLocationTranslate()
  {
    switch (this.mMission.Map)
    {
      case MapType.Desert:
        return Language.GetString(TranslateState.Desert);
      case MapType.Forest:
        return Language.GetString(TranslateState.Forest);
      case MapType.IceMap:
        return Language.GetString(TranslateState.IceMap);
      // Any other map gives a null location string.
      default:
        return null;
    }
  }

  public void onFight()
  {
    string name = string.Empty;
    switch (this.mMission.Map)
    {
      case MapType.Desert:
        name = "FightMapDesert";
        break;
      case MapType.Forest:
        name = "FightMapForest";
        break;
      case MapType.IceMap:
        name = "FightMapIceMap";
        break;
    }
    // Fight state and the world save are set before the fade starts, so both are in place when the
    // scene loads.
    Fight.Set(this.mMission.Waves, this.mMission.ID);
    WorldPlayerPrefs.SaveWorld();
    FadeInOutScreen.Instance.TweenToBlack(() => SceneManager.LoadScene(name));
    Audio.ChangeMusicFadeOut(SoundType.fightmusic);
  }

  public void AddItem(ItemType item, int chance)
  {
    Item slot = this.mItems.Find(i =>
    {
      if (i.Data != null)
        return i.Data.Type == item;
      return false;
    });
    // A type already listed is skipped, so the first drop chance seen for it is kept even if
    // another enemy drops it at a different chance.
    if (!(slot == null))
      return;
    for (int index = 0; index < this.mItems.Count; ++index)
    {
      if (this.mItems[index].Data == null)
      {
        this.mItems[index].Set(Content.GetItemData(item), new int?());
        this.mItems[index].DropChance = chance;
        break;
      }
    }
    // Slots with no item are hidden so only listed drops show. Once all slots are filled, further
    // types are not shown.
    for (int index = 0; index < this.mItems.Count; ++index)
      this.mItems[index].gameObject.SetActive(null != this.mItems[index].Data);
  }

  private void SetDroplist()
  {
    // Clearing first removes the previous mission's drops; otherwise AddItem would skip types
    // still present from before.
    this.ClearDropList();
    foreach (EnemyType enemy in this.mMission.GetEnemies())
    {
      foreach (ItemDrop itemDrop in Content.DropData.GetItems(enemy))
        this.AddItem(itemDrop.ItemType, itemDrop.DropChance);
    }
  }

  private void ClearDropList()
  {
    for (int index = 0; index < this.mItems.Count; ++index)
      this.mItems[index].Set(null, new int?());
  }
}
