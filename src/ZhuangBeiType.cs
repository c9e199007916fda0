/// <summary>
/// Declares four slot cases, Jian, KuiJia, KuZi and Xie, values 0 to 3.
/// </summary>
public enum ZhuangBeiType
{
    Jian,
    KuiJia,
    KuZi,
    Xie
}
