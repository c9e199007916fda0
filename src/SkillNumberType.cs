/// <summary>
/// Declares three cases, ATT, DEFF and CRIT, with underlying values 0 to 2.
/// </summary>
public enum SkillNumberType
{
    ATT,
    DEFF,
    CRIT,


}
