using UnityEngine;

/// <summary>
/// Holds the screen prefabs and shows one at a time: LoadScreen replaces the screen shown now by a
/// copy of the named prefab. The first screen is shown at start.
/// </summary>
public class ScreenManager : MonoBehaviour
{
    public GameObject[] _Screens;

    GameObject mCurrentScreen;

    void Start()
    {
        LoadScreen(_Screens[0].name);
    }

    public void LoadScreen(string pScreenName)
    {
        foreach (GameObject lScreen in _Screens)
        {
            if (lScreen.name == pScreenName)
            {
                Destroy(mCurrentScreen);
                mCurrentScreen = Instantiate(lScreen, lScreen.transform.position, lScreen.transform.rotation);
                GUIItemsManager lItemsManager = mCurrentScreen.GetComponent<GUIItemsManager>();
                if (lItemsManager != null)
                {
                    lItemsManager._screenManager = this;
                }
                return;
            }
        }
    }
}
