/// <summary>
/// Declares four cases, ShangHai to Other, with underlying values 0 to 3.
/// </summary>
public enum SkillType
{
    ShangHai,
    HuiFu,
    System,
    Other,

}
