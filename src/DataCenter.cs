using UnityEngine;

/// <summary>
/// The game's own static store, read and written by the scripts; its values outlive scene loads.
/// </summary>
public static class DataCenter
{
	public static bool enableCounting;
	public static float updateTimer = 60;
	public static int score;
	public static bool enableBreak;
	public static bool enableSpawnOnce;
	public static bool enableSpawnOnceB;
	public static bool levelComplete;
	public static bool levelFail;
	public static bool allDestroyed;
	public static int hitCounter;
	public static int timeBonus;
	public static int bonusMultiplier = 10;
	public static int levelBonus = 100;
	public static string contactURL = "https://example.com/contact";
	public static string fanPageURL = "https://example.com/fans";
	public static int updateHP = 100;
	public static int updateLevel = 1;
	public static bool enableBlinking;
	public static float blinkingInterval = 0.5f;
	public static Vector3 hitFinalPt;
}
