using System.Collections.Generic;

public class WorldsList : List<BWCustomWorld>
{
    public WorldsList()
    {
    }

    public int GetStarsCount()
    {
        int num = 0;

        foreach (BWCustomWorld bWCustomWorld in this)
        {
            num += bWCustomWorld.levels.getSummaryStars();
        }

        return num;
    }

    public void UpdateGoogleGames()
    {
        if (!GoogleGPGS.Instance().IsUserLoggedIn())
        {
            return;
        }

        foreach (BWCustomWorld bWCustomWorld in this)
        {
            if (bWCustomWorld.levels.isAllCompleted())
            {
                GoogleGPGS.Instance().UnlockAchievement(bWCustomWorld.achievementID_Google);
            }
        }

        GoogleGPGS.Instance().SubmitScore("LEADERBOARD_ID_STARS", BWWorlds.worlds.GetStarsCount());
    }
}
