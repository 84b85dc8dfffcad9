/*
 * Holds static rank lists and rank numbers for the tower, PVP and hegemony boards, shared across
 * the whole program instead of per instance.
 */
using System.Collections.Generic;
namespace GameObj.Components
{
    public class RankComponent
    {
        public static List<RankInfo> Rank_Tower = new List<RankInfo>();
        public static List<RankInfo> Rank_Pvp = new List<RankInfo>();
        public static List<RankInfo> Rank_Hegemony = new List<RankInfo>();
        public static int RankNumber_Tower = 0;
        public static int RankNumber_Pvp = 0;
        public static int RankNumber_Hegemony = 0;
    }
}
