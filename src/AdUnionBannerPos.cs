/*
 * Integer banner positions for AdunionIns.ShowBannerAdCs, numbered 0 to 8 row by row from top
 * left.
 */
using UnityEngine;

public class AdUnionBannerPos {

    public const int POS_LEFT_TOP = 0, POS_MID_TOP = 1,POS_RIGHT_TOP = 2;

    public const int POS_LEFT_MID = 3, POS_MID_MID = 4, POS_MID_RIGHT = 5;

    public const int POS_LEFT_BOTTOM = 6, POS_MID_BOTTOM = 7, POS_RIGHT_BOTTOM = 8;

}
