/*
 * Hides or shows two boss lock objects and keeps their unlock state in PlayerPrefs. Start shows
 * each lock only while both its one-time key and its forever key read 0, and a missing key also
 * reads 0. Watching a reward video hides the clicked lock and sets the one-time key chosen by the
 * name of the lock's parent. Entering that boss game sets the one-time key back to 0, so the lock
 * shows again the next time Start runs. GetNextDayBonus sets both forever keys and refreshes the
 * locks.
 */
using UnityEngine;
public class ADVideoManager : MonoBehaviour
{
    public GameObject waterLock;
    public GameObject stoneLock;
    public const string bossWaterLockOnece = "bossWaterLockOnece";
    public const string bossStoneLockOnece = "bossStoneLockOnece";
    public const string bossWaterLockForever = "bossWaterLockForever";
    public const string bossStoneLockForever = "bossStoneLockForever";

    public const int UnLock = 1;
    public const int Lock = 0;
    public const int defaultValue = 0;
    /// <summary>
    /// Set to whichever ADVideoManager ran Awake last.
    /// </summary>
    public static ADVideoManager Instance;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        CheckPerfsToUnlock();
    }
    void CheckPerfsToUnlock()
    {
        // Example: once = 1 and forever = 0 gives false, so the lock is hidden.
        waterLock.SetActive((PlayerPrefs.GetInt(bossWaterLockOnece) == Lock) && PlayerPrefs.GetInt(bossWaterLockForever) == Lock);
        stoneLock.SetActive((PlayerPrefs.GetInt(bossStoneLockOnece) == Lock) && PlayerPrefs.GetInt(bossStoneLockForever) == Lock);
    }
    public void OnClickGetVideoReward(GameObject lockObj)
    {
        CytarenSdk.PlayVideo(() =>
        {
            lockObj.SetActive(false);
            // A parent named anything other than BossWater or BossStone only hides the lock;
            // nothing is saved, so the lock shows again on the next Start.
            switch (lockObj.transform.parent.name)
            {
                case "BossWater":
                    PlayerPrefs.SetInt(bossWaterLockOnece, UnLock);
                    break;
                case "BossStone":
                    PlayerPrefs.SetInt(bossStoneLockOnece, UnLock);
                    break;
                default:
                    break;
            }
        });
    }
    public void OnEnterWaterBossGame()
    {
        PlayerPrefs.SetInt(bossWaterLockOnece, Lock);
    }
    public void OnEnterStoneBossGame()
    {
        PlayerPrefs.SetInt(bossStoneLockOnece, Lock);
    }

    public void GetNextDayBonus()
    {
        PlayerPrefs.SetInt(bossStoneLockForever, UnLock);
        PlayerPrefs.SetInt(bossWaterLockForever, UnLock);
        CheckPerfsToUnlock();
    }
}
