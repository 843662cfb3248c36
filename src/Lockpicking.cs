/*
 * Lock-picking mini game with five child buttons. The buttons must be pressed in a random order.
 * SetImage marks each press and checks it against the next entry of the code. A wrong press turns
 * every point to the failed sprite and resets after one second. A fifth checked press scales the
 * points up, awards gold, makes a new code and resets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Lockpicking : MonoBehaviour
{
    public Sprite normal;
    public Sprite correct;
    public Sprite failed;

    private Image mImage = null;
    private Button[] mPoint = new Button[5];

    private List<int> mRandomCode = new List<int>();
    private List<int> mCode = new List<int>();

    /// <summary>
    /// This is the index of the last code entry checked. It is -1 before the first press and 4
    /// after the fifth.
    /// </summary>
    private int mCounter = -1;

    public bool isFinished
    {
        get
        {
            if (mCounter == 4) return true;
            return false;
        }
    }

    private void Awake()
    {
        for (int i = 0; i < mPoint.Length; i++)
        {
            mPoint[i] = transform.GetChild(i).GetComponent<Button>();
        }
    }

    private void Start()
    {
        GenerateCode();
    }

    public void SetImage(Image point)
    {
        // A point that is already marked correct is ignored, so pressing it again is not counted.
        if (point.sprite == correct) return;
        point.sprite = correct;
        point.GetComponent<Button>().interactable = false;

        mCode.Add(GetIndexOf(point.transform));

        if (!CheckCorrection())
        {
            StartCoroutine(Failed());
        }
        if (isFinished)
        {
            StartCoroutine(Finished());
        }
    }

    private int GetIndexOf(Transform transform)
    {
        for (int i = 0; i < mPoint.Length; i++)
        {
            if (mPoint[i].transform == transform) return i;
        }
        return -1;
    }

    public void GenerateCode()
    {
        // Values from 0 to 4 are drawn until all five distinct ones are present, which gives a
        // permutation. New values are appended, so the list must be cleared before a new code is
        // made.
        while (mRandomCode.Count < 5)
        {
            int value = Random.Range(0, 5);
            if (!mRandomCode.Contains(value))
            {
                mRandomCode.Add(value);
            }
        }
    }

    private bool CheckCorrection()
    {
        // The pre-increment moves the counter forward, then compares that code entry with the
        // newest press.
        if (mRandomCode[++mCounter] == mCode[mCode.Count - 1]) return true;
        return false;
    }

    private void Reset()
    {
        for (int i = 0; i < mPoint.Length; i++)
        {
            mPoint[i].image.sprite = normal;
            mPoint[i].interactable = true;
            mPoint[i].transform.localScale = Vector3.one;
        }
        mCode.Clear();
        mCounter = -1;
    }

    private IEnumerator Failed()
    {
        for (int i = 0; i < mPoint.Length; i++)
        {
            mPoint[i].GetComponent<Image>().sprite = failed;
            mPoint[i].interactable = false;
        }

        yield return new WaitForSeconds(1);
        Reset();
    }

    private IEnumerator Finished()
    {
        for (int i = 0; i < mPoint.Length; i++)
        {
            mPoint[i].transform.localScale = new Vector3(1.2f, 1.2f);
            yield return new WaitForSeconds(0.25f);
        }

        yield return new WaitForSeconds(0.5f);

        // The integer upper bound is exclusive, so the reward is 8 to 24 gold.
        Player.AddGold(Random.Range(8, 25));

        mRandomCode.Clear();
        GenerateCode();
        Reset();
    }
}
