/*
 * Declares a panel MonoBehaviour that defines no fields or methods of its own.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class AchievementPanel : MonoBehaviour {

}
