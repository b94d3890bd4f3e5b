/*
 * Holds session state and level progress on top of BaseDataManager, with saved data in
 * PersistentObjectData. Levels form 3 packs of 4, and a pack and level map to the flat index pack
 * * 4 + level used by the stars, unlock and reward arrays. Completing a level stores the best
 * stars and unlocks the next flat index, and setNextLevel and setLastLevel move the current
 * position.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class DataManager : BaseDataManager
{
    public const int maxPacks = 3;
    public const int levelsPerPack = 4;
    public const int totalLevels = 12;

    public readonly int[] rewardValues = new[] {4000, 6000, 7500};
    internal bool isMenuActive;
    internal bool isMoreGamesActive;
    internal int currentPack;
    internal int currentLevel;
    internal int currentCar;
    internal int defaultScreen;
    public float upgradeLevel = 0.0f;

    internal List<object> sceneParams = new List<object>();

    internal int crosspromotionGameIndex = -1;

    public static new DataManager Instance { get { return (DataManager)_instance; } }
    public new PersistentObjectData persistentObject { get { return base.persistentObject as PersistentObjectData; } }

    /* GAME */
    public int maxHealth { get { return 3; } }

    /// <summary>
    /// Example: pack 1, level 2 gives 2 + 4 * 1 = 6.
    /// </summary>
    public int currentLevelNormal { get { return currentLevel + levelsPerPack * currentPack; } }
    public decimal totalStars
    {
        get
        {
            // Only unlocked levels add their stars to the total.
            var total = 0;
            for (var i = 0; i < totalLevels; i++)
            {
                if (persistentObject.unlockLevels[i])
                {
                    total += persistentObject.starsLevels[i];
                }
            }
            return total;
        }
    }

    public void resetProgress()
    {
        persistentObject.resetProgress();
    }

    public void levelCompleteReward()
    {
        // Each level pays once, and the amount depends only on the pack: a level in pack 2 pays
        // 7500.
        if (!persistentObject.isRewardChecked[currentLevelNormal])
        {
            persistentObject.isRewardChecked[currentLevelNormal] = true;
            persistentObject.diamonds += rewardValues[currentPack];
            print("Reward Given");
        }
    }

    public void levelComplete(int place)
    {
        // Stars only rise, so a lower place never overwrites a better one.
        persistentObject.starsLevels[currentLevelNormal] = Mathf.Max(place, persistentObject.starsLevels[currentLevelNormal]);
        // On the final level (11) this writes index 12, so the unlock array needs at least 13
        // entries.
        persistentObject.unlockLevels[currentLevelNormal + 1] = true;
    }

    public void setNextLevel()
    {
        // From the last level of any pack but the final one, move to level 0 of the next pack,
        // otherwise step within the pack. On the very last level nothing changes.
        if (currentPack < maxPacks - 1 && currentLevel == levelsPerPack - 1)
        {
            currentPack++;
            currentLevel = 0;
        }
        else if (currentLevel < levelsPerPack - 1) currentLevel++;
    }

    public bool isPackActive(int pack)
    {
        // Every pack index below 3 counts as active, and no unlock data is read.
        return pack < maxPacks;
    }

    public bool isLevelActive(int pack, int level)
    {
        // Example: pack 2, level 1 reads unlockLevels[9].
        return (pack == 0 && level == 0) || persistentObject.unlockLevels[pack * levelsPerPack + level];
    }

    /// <summary>
    /// Walks packs from the highest down and selects the highest playable level of the first
    /// active pack that has one. Level 0 of pack 0 always counts as playable.
    /// </summary>
    public void setLastLevel()
    {
        for (var i = maxPacks - 1; i >= 0; i--)
        {
            if (isPackActive(i))
            {
                for (var j = levelsPerPack - 1; j >= 0; j--)
                {
                    if (isLevelActive(i, j))
                    {
                        currentPack = i;
                        currentLevel = j;
                        return;
                    }
                }
            }
        }
    }

    public void onPurchase()
    {
        if (!persistentObject.analyticsUserType)
        {
            // The flag is set first, so the Spender event goes out once per saved profile.
            persistentObject.analyticsUserType = true;
            AnalyticsManager.Instance.SendEventHit("Spender", new Dictionary<string, object>
            {
                {"Spender", 1}
            });
        }
    }

    public int getLevelNormal(int i)
    {
        return currentPack * levelsPerPack + i;
    }

    public bool isLastLevel
    {
        get { return currentLevel == levelsPerPack - 1 && currentPack == maxPacks - 1; }
    }

    public void unlockLevel(int pack, int level)
    {
        // Unlocking this way also clears any stars the level held.
        persistentObject.starsLevels[pack * levelsPerPack + level] = 0;
        persistentObject.unlockLevels[pack * levelsPerPack + level] = true;
    }

    public void unlockAllLevels()
    {
        // Stars and reward flags are left as they are.
        for (var i = 0; i < totalLevels; i++)
        {
            persistentObject.unlockLevels[i] = true;
        }
    }
}
