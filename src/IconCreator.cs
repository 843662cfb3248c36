/*
 * Saves one screenshot of each child of the Content object as a PNG on the desktop, in an
 * IconCreator folder. Awake collects all the children and hides them. An OnGUI button starts
 * StartCreateIcons. That coroutine shows one child per frame, starts a capture coroutine for it,
 * then waits for a finished capture before it opens the folder.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using UnityEngine;

public class IconCreator : MonoBehaviour
{
    private Transform mContent = null;
    private GameObject[] mContentObject = null;

    private string mPath = "";

    public bool AutoDirectoryOpen = true;

    private bool mRenderUI = true;

    private void Awake()
    {
        mContent = transform.Find("Content");
        mContentObject = new GameObject[mContent.childCount];
        InitObjects();
    }

    private void InitObjects()
    {
        for (int i = 0; i < mContentObject.Length; i++)
        {
            mContentObject[i] = mContent.GetChild(i).gameObject;
            mContentObject[i].SetActive(false);
        }
    }

    private void OnGUI()
    {
        if (!mRenderUI) return;

        if(GUILayout.Button("Create Icons"))
        {
            StartCoroutine(StartCreateIcons());
        }
    }

    private IEnumerator StartCreateIcons()
    {
        // Hiding the button keeps it out of the screenshots and stops a second run from starting.
        mRenderUI = false;

        for (int counter = 0; counter < mContentObject.Length; counter++)
        {
            yield return new WaitForEndOfFrame();
            for (int i = 0; i < mContentObject.Length; i++)
            {
                // Only the current child is active, so each screenshot shows a single object.
                mContentObject[i].gameObject.SetActive(i == counter);

                if (i == counter)
                {
                    StartCoroutine(CreateSingleIcon(mContentObject[i].name));
                }
            }
        }

        // mPath is empty until a capture finishes, so the folder opens once one has; with no
        // children nothing is captured and nothing opens.
        yield return new WaitUntil(() => mPath != "");
        if (AutoDirectoryOpen)
        {
            Process.Start(mPath);
        }
    }

    /// <summary>
    /// Each capture waits for the end of the frame in which its child was shown. Then it reads the
    /// full screen into a texture.
    /// </summary>
    private IEnumerator CreateSingleIcon(string name)
    {
        int width = Screen.width;
        int height = Screen.height;

        Texture2D tex = new Texture2D(width, height, TextureFormat.ARGB32, false);
        yield return new WaitForEndOfFrame();

        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        byte[] bytes = tex.EncodeToPNG();
        Destroy(tex);

        mPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/IconCreator";
        if (!Directory.Exists(mPath)) Directory.CreateDirectory(mPath);

        // The file is named after the child object, so two children with the same name write to
        // the same file.
        File.WriteAllBytes(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/IconCreator/" + name + ".png", bytes);
    }
}
