/// <summary>
/// Enemy stats; the constructor replaces the defaults and sets HP and MaxHP to the same starting
/// value.
/// </summary>
public class EnemyState
{
    public double MaxHP; //最大HP
    public string Name = "测试";
    public double HP = 10000;      //生命值
    public int Attack = 10;//攻击力
    public EnemyState(string name, int hp, int att)
    {
        Name = name;
        HP = hp;
        Attack = att;
        MaxHP = hp;
    }
}
