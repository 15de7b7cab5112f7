using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a pack's level list when its unlock flag is saved, otherwise the lock and the star count
/// needed.
/// </summary>
public class LevelPack : MonoBehaviour
{
    // moi level pack se quan ly cac level
    // se check lock, hien level.
    public int packIndex;
    public GameObject levellistContent;
    public GameObject lockObj;
    public Text needStarText;
    // Start is called before the first frame update
    void Start()
    {

        // The lock state is read once in Start, so a pack unlocked while this object is active
        // stays locked until it is restarted.
        if (PrefManager.getUnlockPackState(packIndex))
        {
            levellistContent.SetActive(true);
            lockObj.SetActive(false);
        }
        else
        {
           levellistContent.SetActive(false);
            lockObj.SetActive(true);
        }

        needStarText.text = PrefManager.getUnlockNeedStarByPack(packIndex) + "";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
