/// <summary>
/// Declares four cases, FB1 to FB4, with default underlying values 0 to 3.
/// </summary>
public enum FaBaoType
{
    FB1,
    FB2,
    FB3,
    FB4,
}
