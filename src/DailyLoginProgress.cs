using System;

/// <summary>
/// Daily login state, read and moved on by DailyLoginPopUp.
/// </summary>
[Serializable]
public class DailyLoginProgress
{
    /// <summary>
    /// The day of the week to claim next, a DailyLoginPopUp.DAY value; 0 starts a new week.
    /// </summary>
    public int loginBonusDay = 0;

    /// <summary>
    /// Date of the last claim; at most one claim per calendar day. MinValue means never claimed.
    /// </summary>
    public DateTime lastLoginBonusRedeemed = DateTime.MinValue;

    /// <summary>
    /// The week's seven prizes, indexed by DailyLoginPopUp.DAY. Drawn by DailyLoginPopUp.resetBonus
    /// when a week starts, so it is null until the first one.
    /// </summary>
    public Bonus[] objectBonus = null;
}
