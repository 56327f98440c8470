/// <summary>
/// The game state that every scene reads and writes. It is all static, so it lasts for the whole
/// run and is lost when the app closes; saved progress lives in PlayerPrefs.
/// </summary>
public static class GlobalInfo
{
    public static class MainGameInfo
    {
        public static int currentMission;
        public static int currentMissionthree;
        public static int currentMissionfour;
        public static int maxLevelIndex;
        public static int maxLevelIndextwo;
        public static int maxLevelIndexthree;
        public static int maxLevelIndexfour;
        public static int killedNumber;
        public static int health;

        public static bool pauseFlag;
        public static bool enemyReachedTarget;
        public static bool levelCompleteFlag;
        public static bool levelFailFlag;
        public static bool isFired;
        public static bool missedObjective;
        public static bool hitRockFlag;
        public static bool nextPressed;
        public static bool rateUS;
        public static bool soundFlag;
        public static bool musicFlag;
    }
}
