/*
 * A list of worlds that totals stars over all of them and, when GoogleGPGS reports a logged-in
 * user, unlocks the Google achievement of each fully completed world and then submits the star
 * total.
 */
using System.Collections.Generic;

public class WorldsList : List<BWCustomWorld>
{
    public WorldsList()
    {
    }

    public int GetStarsCount()
    {
        int starsCount = 0;

        foreach (BWCustomWorld world in this)
        {
            starsCount += world.levels.getSummaryStars();
        }

        return starsCount;
    }

    public void UpdateGoogleGames()
    {
        // Without a logged-in user nothing is unlocked or submitted.
        if (!GoogleGPGS.Instance().IsUserLoggedIn())
        {
            return;
        }

        foreach (BWCustomWorld world in this)
        {
            if (world.levels.isAllCompleted())
            {
                GoogleGPGS.Instance().UnlockAchievement(world.achievementID_Google);
            }
        }

        GoogleGPGS.Instance().SubmitScore("LEADERBOARD_ID_STARS", BWWorlds.worlds.GetStarsCount());
    }
}
