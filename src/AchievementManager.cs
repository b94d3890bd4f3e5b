/*
 * Declares a persistent singleton component that adds no members of its own.
 */
using UnityEngine;

public class AchievementManager : CustomUnitySingletonPersistent<AchievementManager> {
	
}
