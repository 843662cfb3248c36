/*
 * A plain panel whose only logic is placing itself at the screen origin when it wakes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class PanelGDPR : Panel
{
    public PanelGDPR()
    {
     
    }

    public override void Awake()
    {
        base.Awake();
        SetPosition(Vector2.zero);
    }
}
