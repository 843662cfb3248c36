/*
 * Panel that only sets its rect at Awake; onSearch does nothing.
 */
using UnityEngine;

public class PanelMine : Panel
{
  public override void Awake()
  {
    this.mRect = this.GetComponent<RectTransform>();
  }

  public void onSearch()
  {
  }
}
