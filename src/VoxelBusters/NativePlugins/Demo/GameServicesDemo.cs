/*
 * Declares the game services demo's leaderboard and achievement selection state on top of
 * NPDisabledFeatureDemo. The time scope and the score result limit are serialized so they can be
 * set in the Inspector.
 */
#region Namespaces




using UnityEngine;
using VoxelBusters.Utility;

#endregion

namespace VoxelBusters.NativePlugins.Demo
{
    public class GameServicesDemo : NPDisabledFeatureDemo
    {
        #region Properties

        [SerializeField, HeaderAttribute("Leaderboard Properties")]
        private eLeaderboardTimeScope               m_timeScope; 

        private Leaderboard                         m_curLeaderboard;
        
        private string                              m_curLeaderboardGID;
        
        /// <summary>
        /// -1 is outside every list index, and both ID lists start empty, so at first no
        /// leaderboard or achievement is selected.
        /// </summary>
        private int                                 m_curLeaderboardGIDIndex          = -1;
        
        private string[]			                m_leaderboardGIDList		          = new string[0];                

        [SerializeField]
        private int                                 m_maxScoreResults                 = 20;

        private string                              m_curAchievementGID; 

        private int                                 m_curAchievementGIDIndex          = -1;
        
        private string[]			                m_achievementGIDList		          = new string[0]; 
                
        #endregion
    }
}
