using System.Collections.Generic;

/// <summary>
/// Save-key fragments, base prices and the goal and mission tables. Every key fragment is
/// appended straight after GamePublic.sceneObjectFile, so each one is "?tag=" and a name of its
/// own.
/// </summary>
public class Constants
{
    // flags for GamePublic.saveSomething / isSaveSomething
    public static string IS_COMPLETE_TUTORIAL_4_FIRST_DAY = "?tag=IS_COMPLETE_TUTORIAL_4_FIRST_DAY";
    public static string IS_COMPLETE_TUTORIAL_DAY_1 = "?tag=IS_COMPLETE_TUTORIAL_DAY_1";
    public static string IS_COMPLETE_TUTORIAL_DAY_5 = "?tag=IS_COMPLETE_TUTORIAL_DAY_5";
    public static string IS_SHOW_CONGRA_DAY6 = "?tag=IS_SHOW_CONGRA_DAY6";
    public static string IS_SHOW_FOODCOURT_AFTER_DAY6 = "?tag=IS_SHOW_FOODCOURT_AFTER_DAY6";
    public static string IS_SHOW_SHOPTUTORIAL_AFTER_DAY7 = "?tag=IS_SHOW_SHOPTUTORIAL_AFTER_DAY7";
    public static string WATCH_FOODCOURT_TUTORIAL = "?tag=WATCH_FOODCOURT_TUTORIAL";
    public static string WATCH_SHOP_TUTORIAL = "?tag=WATCH_SHOP_TUTORIAL";
    public static string WATCH_WORLD_TUTORIAL = "?tag=WATCH_WORLD_TUTORIAL";

    // counters for GamePublic.addNumberCount / getNumberCount
    public static string NUMBER_OPEN_GAME_MENU = "?tag=NUMBER_OPEN_GAME_MENU";
    public static string NUMBER_GAME_WIN = "?tag=NUMBER_GAME_WIN";
    public static string NUMBER_GAME_OVERTIME = "?tag=NUMBER_GAME_OVERTIME";
    public static string NumbuerPausegame = "?tag=NumbuerPausegame";
    public static string NUMBER_POINT_XP_UPGRADE = "?tag=NUMBER_POINT_XP_UPGRADE";
    public static string NUMBER_KITCHEN_UPGRADE = "?tag=NUMBER_KITCHEN_UPGRADE";

    // mission counters for GamePublic.addObjectMission / getObjectMission
    public static string TAG_NUMBER_DRINK_GET_SALED = "?tag=TAG_NUMBER_DRINK_GET_SALED";
    public static string TAG_NUMBER_SANDWHICH_GET_SALED = "?tag=TAG_NUMBER_SANDWHICH_GET_SALED";
    public static string TAG_NUMBER_CUSTOMER_GET_SERVED = "?tag=TAG_NUMBER_CUSTOMER_GET_SERVED";
    public static string TAG_NUMBER_CHARACTER_LOSE = "?tag=TAG_NUMBER_CHARACTER_LOSE";
    public static string TAG_NUMBER_DAY_3_STARS_LEVEL1 = "?tag=TAG_NUMBER_DAY_3_STARS_LEVEL1";
    public static string TAG_NUMBER_PLATE_GET_THROW = "?tag=TAG_NUMBER_PLATE_GET_THROW";
    public static string TAG_NUMBER_PLATE_GET_THROWS = "?tag=TAG_NUMBER_PLATE_GET_THROWS";
    public static string TAG_NUMBER_TOTAL_MISSION_COLLECT = "?tag=TAG_NUMBER_TOTAL_MISSION_COLLECT";

    // keys used inside GamePublic
    public static string TAG_NUMBER_TIP = "?tag=TAG_NUMBER_TIP";
    public static string TAG_NUMBER_MONEY_EARN = "?tag=TAG_NUMBER_MONEY_EARN";
    public static string TAG_TOTAL_STARTS = "?tag=TAG_TOTAL_STARTS";
    public static string TAG_MISSON_COMPLETE = "?tag=TAG_MISSON_COMPLETE";
    public static string TAG_MISSON_COLLECT = "?tag=TAG_MISSON_COLLECT";
    public static string CURRENT_DAY_UNLOCKED = "?tag=CURRENT_DAY_UNLOCKED";
    public static string LEVEL_x_OPEN = "?tag=LEVEL_x_OPEN";
    // const: no setting may point the ad-removal flag, which only a paid purchase saves, at another key
    public const string REMOVE_ADS = "?tag=REMOVE_ADS";

    /// <summary>
    /// Type prefix of GamePublic.addUpgradeFor / getUpgradeFor for ingredients and drinks.
    /// </summary>
    public static string FOOD_INGREDIENT = "?tag=FOOD_INGREDIENT";

    // Base prices before upgrades: a drink or soup sells at GamePublic.price_Drinks, and each
    // ingredient at the level-0 ingredientPrice of ObjectFood.
    public static int DRINK_ORI_INGREDIENT_PRICE = GamePublic.price_Drinks;
    public static int FOOD_ORI_INGREDIENT_PRICE = 3;

    /// <summary>
    /// Missions run from 1 to this index, the last one.
    /// </summary>
    public static int TAG_MISSON_12 = 12;

    /// <summary>
    /// One goal for each city 1 to 7 and day 0 to 9. The one-star goal is
    /// GamePublic.getGoalInlevel(city, day); two and three stars need twice and three times it.
    /// </summary>
    public static List<ObjectGoalInLevel> getListGoalInLevel()
    {
        List<ObjectGoalInLevel> list = new List<ObjectGoalInLevel>();
        for (int level = 1; level <= 7; level++)
        {
            for (int day = 0; day < 10; day++)
            {
                ObjectGoalInLevel goal = new ObjectGoalInLevel();
                goal.level = level;
                goal.day = day;
                goal.oneStar = GamePublic.getGoalInlevel(level, day);
                goal.twoStar = goal.oneStar * 2;
                goal.threeStar = goal.oneStar * 3;
                list.Add(goal);
            }
        }
        return list;
    }

    /// <summary>
    /// Each mission's saved state for the current profile.
    /// </summary>
    public static List<MissionObject> getListMission()
    {
        List<MissionObject> list = new List<MissionObject>();
        for (int index = 1; index <= TAG_MISSON_12; index++)
        {
            MissionObject mission = new MissionObject();
            mission.isComplete = GamePublic.isMissionIndexCompleted(index);
            mission.isCollect = GamePublic.isMissionIndexCollected(index);
            list.Add(mission);
        }
        return list;
    }
}
