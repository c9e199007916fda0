/*
 * Builds a fixed, ordered roster of EnemyState records, each made from a name string and two
 * integers, and keeps it in the public list `enemy` for other code to read. Unity calls Start once
 * on an enabled component before its first frame update, and Start fills the list by calling
 * Enemy. Until then the list exists but is empty, so a reader that runs earlier, such as in
 * another script's Awake, sees zero entries. An entry's place in the list is the only key given to
 * it: names repeat, carry padding, and the first integer is not sorted across the whole list.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Has no state besides the roster list, and no method here reads the list back, so lookups,
/// ordering and bounds checks belong to whatever code indexes `enemy`.
/// </summary>
public class GetEnemy : MonoBehaviour{
    /// <summary>
    /// Unity calls this at most once per component instance, so the roster is built once unless
    /// Enemy is called again from elsewhere.
    /// </summary>
    void Start(){
        // Enemy appends and never clears first, so it must run only once per instance or every
        // record gets added a second time and each index past the first run points into a repeated
        // block.
        Enemy();
    }
    /// <summary>
    /// The field initializer creates the list, so `enemy` is non-null from construction even before
    /// Start runs, only empty. Being public, any caller can reassign or modify it, and a later call
    /// to Enemy would then append to whatever list it holds at that moment.
    /// </summary>
    public List<EnemyState> enemy = new List<EnemyState>();
    /// <summary>
    /// Appends 458 records in source order, one per call, so the record built on a given line lands
    /// at index (line position minus the first record's position). It does no validation, clearing
    /// or sorting; the list's order is exactly the order of these calls. With no prior contents,
    /// `enemy.Count` is 458 afterwards and the last valid index is 457.
    /// </summary>
    public void Enemy(){
         // Index 0. Both this record and the next share the name and the first integer 300 and
         // differ only in the second integer, 20 here versus 15 at index 1, so code that picks the
         // lowest-index match by name or by first integer gets this one.
         enemy.Add(new EnemyState("狌狌",300,20));
         enemy.Add(new EnemyState("狌狌",300,15));
         // From here the first integer climbs in uneven steps: 500, 700, 800, then 1000 at index 5
         // and up by 200 per record to 2200 at index 11.
         enemy.Add(new EnemyState("鹿蜀",500,25));
         // The same name reappears padded with spaces at index 165, so an exact string comparison
         // treats the two as different, while a trimmed comparison matches both.
         enemy.Add(new EnemyState("旋龟",700,30));
         enemy.Add(new EnemyState("鯥",800,30));
         enemy.Add(new EnemyState("猼訑",1000,30));
         enemy.Add(new EnemyState("尚鸟",1200,30));
         // This name carries one trailing space inside the literal, unlike its neighbours, so
         // equality tests against an unpadded name fail unless the caller trims.
         enemy.Add(new EnemyState("九尾狐 ",1400,30));
         enemy.Add(new EnemyState("灌灌",1600,30));
         enemy.Add(new EnemyState("赤鱬",1800,30));
         enemy.Add(new EnemyState("狸力",2000,30));
         enemy.Add(new EnemyState("鴸鸟",2200,30));
         // The step in the first integer widens here: 2200 at index 11 jumps to 2600, then 3000 at
         // index 13, while the second integer stays at 30 until index 13 raises it to 40.
         enemy.Add(new EnemyState("长右",2600,30));
         enemy.Add(new EnemyState("猾褱",3000,40));
         enemy.Add(new EnemyState("彘",3300,40));
         enemy.Add(new EnemyState("羊患",3800,40));
         enemy.Add(new EnemyState("瞿如",4000,40));
         // The second integer moves to 50 at index 17 and stays there for three records before 60
         // at index 20 and 70 at index 21.
         enemy.Add(new EnemyState("虎蛟",4300,50));
         enemy.Add(new EnemyState("蛊雕",4500,50));
         enemy.Add(new EnemyState("鱄鱼",4700,50));
         enemy.Add(new EnemyState("凤凰",5000,60));
         enemy.Add(new EnemyState("颙鸟",5500,70));
         // The second integer jumps from 70 to 100 here, then rises by 50 to 150 and by 10 per
         // record after that, so it grows far more slowly than the first integer: at index 30 the
         // pair is 10000 and 240.
         enemy.Add(new EnemyState("羬羊",6000,100));
         enemy.Add(new EnemyState("葱聋",6500,150));
         enemy.Add(new EnemyState("豪彘",7000,160));
         enemy.Add(new EnemyState("栎",7500,170));
         enemy.Add(new EnemyState("鹦鹉",8000,180));
         enemy.Add(new EnemyState("朱厌",8500,190));
         enemy.Add(new EnemyState("钦鵧",9000,200));
         enemy.Add(new EnemyState("鹑鸟",9500,220));
         enemy.Add(new EnemyState("狰",10000,240));
         // From index 31 the first integer rises by 1000 per record, from 11000 up to 30000 at
         // index 50.
         enemy.Add(new EnemyState("鸱",11000,260));
         enemy.Add(new EnemyState("白狼",12000,280));
         enemy.Add(new EnemyState("白翟",13000,300));
         enemy.Add(new EnemyState("螐渠",14000,320));
         enemy.Add(new EnemyState("鴖",15000,340));
         enemy.Add(new EnemyState("嚣",16000,360));
         enemy.Add(new EnemyState("玃如",17000,380));
         enemy.Add(new EnemyState("鸓",18000,400));
         enemy.Add(new EnemyState("多罗罗",19000,420));
         enemy.Add(new EnemyState("文鳐鱼",20000,460));
         // Angle brackets and a space are literal characters of this name string; nothing here
         // parses them, so any display or comparison uses the text exactly as written.
         enemy.Add(new EnemyState("<鱼骨> 鱼",21000,480));
         enemy.Add(new EnemyState("毕文",22000,500));
         enemy.Add(new EnemyState("讙",23000,510));
         enemy.Add(new EnemyState("白虎",24000,520));
         enemy.Add(new EnemyState("鸮",25000,530));
         enemy.Add(new EnemyState("肥蜰",26000,540));
         enemy.Add(new EnemyState("鳢鱼",27000,550));
         enemy.Add(new EnemyState("橐",28000,560));
         enemy.Add(new EnemyState("数斯",29000,570));
         enemy.Add(new EnemyState("鸾鸟",30000,580));
         // The step in the first integer doubles to 2000 here, 32000 at index 51 through 50000 at
         // index 60, while the second integer keeps rising by 10.
         enemy.Add(new EnemyState("举父",32000,590));
         enemy.Add(new EnemyState("土蝼",34000,600));
         enemy.Add(new EnemyState("狡",36000,610));
         enemy.Add(new EnemyState("天狗",38000,620));
         enemy.Add(new EnemyState("鵸余",40000,630));
         enemy.Add(new EnemyState("白鹿",42000,640));
         enemy.Add(new EnemyState("冉遗鱼",44000,650));
         enemy.Add(new EnemyState("赤鷩",46000,660));
         enemy.Add(new EnemyState("肥遗",48000,670));
         enemy.Add(new EnemyState("溪边",50000,680));
         // From index 61 the step becomes 5000, reaching 95000 with second integer 770 at index
         // 69.
         enemy.Add(new EnemyState("凫徯",55000,690));
         enemy.Add(new EnemyState("蛮蛮",60000,700));
         enemy.Add(new EnemyState("钦原",65000,710));
         enemy.Add(new EnemyState("胜遇",70000,720));
         enemy.Add(new EnemyState("当扈",75000,730));
         enemy.Add(new EnemyState("白雉",80000,740));
         enemy.Add(new EnemyState("駮",85000,750));
         enemy.Add(new EnemyState("蠃鱼",90000,760));
         enemy.Add(new EnemyState("鳋鱼",95000,770));
         // Index 70 opens a block where each name is padded with two leading spaces and trailing
         // spaces, and in each record from here through index 156 the second integer is exactly
         // the first divided by 100: 100000 gives 1000, 120000 gives 1200, 990000 gives 9900.
         enemy.Add(new EnemyState("  孰湖             ",100000,1000));
         enemy.Add(new EnemyState("  滑鱼             ",120000,1200));
         enemy.Add(new EnemyState("  何罗之鱼         ",130000,1300));
         enemy.Add(new EnemyState("  耳鼠             ",150000,1500));
         enemy.Add(new EnemyState("  诸犍             ",160000,1600));
         enemy.Add(new EnemyState("  旄牛             ",170000,1700));
         // Angle-bracketed fragments, as in the records at indices 76, 78, 79, 81, 90, 91, 101,
         // 142, 146, 156, 161, 173, 176 and 178, are stored as plain text with the same padding as
         // their neighbours.
         enemy.Add(new EnemyState("  山<犭军>         ",180000,1800));
         enemy.Add(new EnemyState("  狕               ",190000,1900));
         enemy.Add(new EnemyState("  独<犭谷>         ",200000,2000));
         enemy.Add(new EnemyState("  < 马军 >         ",210000,2100));
         enemy.Add(new EnemyState("  鶌鶋             ",220000,2200));
         // The padding here is shorter than on most neighbouring lines, so the padded names are
         // not all one width; layout that assumes a fixed string length gets a different width for
         // this record.
         enemy.Add(new EnemyState("  <鱼臽> 父之鱼  ",230000,2300));
         enemy.Add(new EnemyState("  精卫             ",240000,2400));
         enemy.Add(new EnemyState("  水马             ",250000,2500));
         enemy.Add(new EnemyState("  孟槐             ",260000,2600));
         enemy.Add(new EnemyState("  孟极             ",270000,2700));
         enemy.Add(new EnemyState("  白鵺             ",280000,2800));
         enemy.Add(new EnemyState("  长蛇             ",290000,2900));
         enemy.Add(new EnemyState("  诸怀             ",300000,3000));
         enemy.Add(new EnemyState("  鮆鱼             ",310000,3100));
         enemy.Add(new EnemyState("  <冒鸟>           ",320000,3200));
         enemy.Add(new EnemyState("  < 贲鸟 >         ",330000,3300));
         enemy.Add(new EnemyState("  飞鼠             ",340000,3400));
         enemy.Add(new EnemyState("  酸与             ",350000,3500));
         enemy.Add(new EnemyState("  獂               ",360000,3600));
         enemy.Add(new EnemyState("  驩疏             ",370000,3700));
         enemy.Add(new EnemyState("  鰼鰼             ",380000,3800));
         enemy.Add(new EnemyState("  幽鴳             ",390000,3900));
         enemy.Add(new EnemyState("  那父             ",400000,4000));
         enemy.Add(new EnemyState("  窥窳             ",410000,4100));
         enemy.Add(new EnemyState("  鮨鱼             ",420000,4200));
         enemy.Add(new EnemyState("  <马孛> 马        ",430000,4300));
         enemy.Add(new EnemyState("  居暨             ",440000,4400));
         enemy.Add(new EnemyState("  人鱼             ",450000,4500));
         enemy.Add(new EnemyState("  领胡             ",460000,4600));
         enemy.Add(new EnemyState("  鸪               ",470000,4700));
         enemy.Add(new EnemyState("  罴               ",480000,4800));
         enemy.Add(new EnemyState("  儵鱼             ",490000,4900));
         // Index 108 has the first integer 500000 and the second 5000, a worked case of the
         // divide-by-100 pattern that holds through index 156.
         enemy.Add(new EnemyState("  多寓             ",500000,5000));
         enemy.Add(new EnemyState("  足訾             ",510000,5100));
         enemy.Add(new EnemyState("  竦斯             ",520000,5200));
         enemy.Add(new EnemyState("  䲃鱼             ",530000,5300));
         enemy.Add(new EnemyState("  肥遗             ",540000,5400));
         enemy.Add(new EnemyState("  狍鸮             ",550000,5500));
         enemy.Add(new EnemyState("  嚣               ",560000,5600));
         enemy.Add(new EnemyState("  天马             ",570000,5700));
         enemy.Add(new EnemyState("  象蛇             ",580000,5800));
         enemy.Add(new EnemyState("  黄鸟             ",590000,5900));
         enemy.Add(new EnemyState("  鳙鳙之鱼         ",600000,6000));
         enemy.Add(new EnemyState("  螽槦             ",610000,6100));
         enemy.Add(new EnemyState("  犰狳             ",620000,6200));
         // This name appears three times, at indices 121, 128 and 139, with first integers 630000,
         // 720000 and 830000; a first-match search by name, such as List.Find with an equality
         // test, returns index 121 every time.
         enemy.Add(new EnemyState("  獙獙             ",630000,6300));
         enemy.Add(new EnemyState("  精精             ",640000,6400));
         enemy.Add(new EnemyState("  茈鱼             ",650000,6500));
         enemy.Add(new EnemyState("  蜚               ",660000,6600));
         enemy.Add(new EnemyState("  从从             ",670000,6700));
         // The first integer skips from 670000 at index 125 to 700000 here instead of rising by
         // 10000, and the divide-by-100 pattern still holds: 700000 gives 7000.
         enemy.Add(new EnemyState("  狪狪             ",700000,7000));
         enemy.Add(new EnemyState("  朱獳             ",710000,7100));
         enemy.Add(new EnemyState("  獙獙             ",720000,7200));
         enemy.Add(new EnemyState("  猲狙             ",730000,7300));
         enemy.Add(new EnemyState("  薄鱼             ",740000,7400));
         enemy.Add(new EnemyState("  呰鼠             ",750000,7500));
         enemy.Add(new EnemyState("  軨軨             ",760000,7600));
         enemy.Add(new EnemyState("  鵹鹕             ",770000,7700));
         enemy.Add(new EnemyState("  絜钩             ",780000,7800));
         enemy.Add(new EnemyState("  鬿雀             ",790000,7900));
         enemy.Add(new EnemyState("  当康             ",800000,8000));
         enemy.Add(new EnemyState("  箴鱼             ",810000,8100));
         enemy.Add(new EnemyState("  珠鳖鱼           ",820000,8200));
         // Third occurrence of the repeated name first seen at index 121; only the list index
         // tells these three records apart.
         enemy.Add(new EnemyState("  獙獙             ",830000,8300));
         enemy.Add(new EnemyState("  鮯鮯之鱼         ",840000,8400));
         enemy.Add(new EnemyState("  鱃鱼             ",850000,8500));
         // This padded name matches the unpadded one at index 41 only after trimming; the numbers
         // differ widely, 21000 and 480 there versus 860000 and 8600 here.
         enemy.Add(new EnemyState("  <鱼骨> 鱼        ",860000,8600));
         enemy.Add(new EnemyState("  豪鱼             ",870000,8700));
         enemy.Add(new EnemyState("  化蛇             ",880000,8800));
         enemy.Add(new EnemyState("  鴢               ",890000,8900));
         enemy.Add(new EnemyState("  <鸟大>           ",900000,9000));
         enemy.Add(new EnemyState("  文文             ",910000,9100));
         enemy.Add(new EnemyState("  䱱鱼             ",920000,9200));
         enemy.Add(new EnemyState("  跂踵             ",930000,9300));
         enemy.Add(new EnemyState("  青耕             ",940000,9400));
         enemy.Add(new EnemyState("  梁渠             ",950000,9500));
         enemy.Add(new EnemyState("  蛫               ",960000,9600));
         enemy.Add(new EnemyState("  飞鱼一           ",970000,9700));
         enemy.Add(new EnemyState("  蠪蚔             ",980000,9800));
         enemy.Add(new EnemyState("  飞鱼二           ",990000,9900));
         // Index 156 is the last record where the second integer equals the first divided by 100:
         // 1000000 gives 10000.
         enemy.Add(new EnemyState("  鸰<要鸟>         ",1000000,10000));
         // From index 157 the second integer stays at 10000 in each record through index 330,
         // while the first keeps rising, so the ratio of first to second grows from 110 here to
         // 9900 at index 330.
         enemy.Add(new EnemyState("  三足龟           ",1100000,10000));
         enemy.Add(new EnemyState("  夔牛             ",1200000,10000));
         enemy.Add(new EnemyState("  雍和             ",1300000,10000));
         enemy.Add(new EnemyState("  獜               ",1500000,10000));
         enemy.Add(new EnemyState("  <鸟只>           ",1600000,10000));
         enemy.Add(new EnemyState("  朏朏             ",1700000,10000));
         enemy.Add(new EnemyState("  马腹             ",1800000,10000));
         enemy.Add(new EnemyState("  犀渠             ",1900000,10000));
         // This padded name repeats the one at index 3, whose numbers are 700 and 30 against
         // 2000000 and 10000 here.
         enemy.Add(new EnemyState("  旋龟             ",2000000,10000));
         enemy.Add(new EnemyState("  鯩鱼             ",2100000,10000));
         enemy.Add(new EnemyState("  窃脂             ",2200000,10000));
         enemy.Add(new EnemyState("  鸩               ",2300000,10000));
         enemy.Add(new EnemyState("  狙如             ",2400000,10000));
         enemy.Add(new EnemyState("  鵌               ",2500000,10000));
         enemy.Add(new EnemyState("  鸣蛇             ",2600000,10000));
         enemy.Add(new EnemyState("  夫诸             ",2700000,10000));
         enemy.Add(new EnemyState("  <犭颉>           ",2800000,10000));
         enemy.Add(new EnemyState("  修辟之鱼         ",2900000,10000));
         enemy.Add(new EnemyState("  䲢鱼             ",3000000,10000));
         enemy.Add(new EnemyState("  <犭也> 狼        ",3100000,10000));
         enemy.Add(new EnemyState("  婴勺             ",3200000,10000));
         enemy.Add(new EnemyState("  <犭多>           ",3300000,10000));
         enemy.Add(new EnemyState("  闻獜             ",3400000,10000));
         enemy.Add(new EnemyState("  比翼             ",3500000,10000));
         enemy.Add(new EnemyState("  毕方             ",3600000,10000));
         enemy.Add(new EnemyState("  灭蒙             ",3700000,10000));
         enemy.Add(new EnemyState("  乘黄             ",3800000,10000));
         enemy.Add(new EnemyState("  䳐鸟             ",3900000,10000));
         enemy.Add(new EnemyState("  黄马虎文         ",4000000,10000));
         enemy.Add(new EnemyState("  奇肱之鸟         ",4100000,10000));
         enemy.Add(new EnemyState("  騊駼             ",4200000,10000));
         enemy.Add(new EnemyState("  驳               ",4300000,10000));
         enemy.Add(new EnemyState("  蛩蛩             ",4400000,10000));
         enemy.Add(new EnemyState("  罗罗             ",4500000,10000));
         enemy.Add(new EnemyState("  兕               ",4600000,10000));
         enemy.Add(new EnemyState("  旄马             ",4700000,10000));
         enemy.Add(new EnemyState("  犀牛             ",4800000,10000));
         enemy.Add(new EnemyState("  孟鸟             ",4900000,10000));
         enemy.Add(new EnemyState("  巴蛇             ",5000000,10000));
         enemy.Add(new EnemyState("  三青鸟           ",5100000,10000));
         enemy.Add(new EnemyState("  大蜂             ",5200000,10000));
         enemy.Add(new EnemyState("  环狗             ",5300000,10000));
         enemy.Add(new EnemyState("  吉量             ",5400000,10000));
         enemy.Add(new EnemyState("  朱蛾             ",5500000,10000));
         enemy.Add(new EnemyState("  袜               ",5600000,10000));
         enemy.Add(new EnemyState("  如犬             ",5700000,10000));
         enemy.Add(new EnemyState("  蟜               ",5800000,10000));
         enemy.Add(new EnemyState("  驺吾             ",5900000,10000));
         enemy.Add(new EnemyState("  穷奇             ",6000000,10000));
         enemy.Add(new EnemyState("  阘非             ",6100000,10000));
         enemy.Add(new EnemyState("  陵鱼             ",6200000,10000));
         enemy.Add(new EnemyState("  五采之鸟         ",6300000,10000));
         enemy.Add(new EnemyState("  夔               ",6400000,10000));
         enemy.Add(new EnemyState("  䟣踢             ",6500000,10000));
         enemy.Add(new EnemyState("  双双             ",6600000,10000));
         enemy.Add(new EnemyState("  黄兽             ",6700000,10000));
         // The first integer jumps from 6700000 to 7000000 here, then rises by 100000 per record
         // again.
         enemy.Add(new EnemyState("  凤鸟             ",7000000,10000));
         enemy.Add(new EnemyState("  青鴍             ",7100000,10000));
         enemy.Add(new EnemyState("  屏蓬             ",7200000,10000));
         enemy.Add(new EnemyState("  青蛇             ",7300000,10000));
         enemy.Add(new EnemyState("  狂鸟             ",7400000,10000));
         enemy.Add(new EnemyState("  大鵹             ",7500000,10000));
         enemy.Add(new EnemyState("  黄鷔             ",7600000,10000));
         enemy.Add(new EnemyState("  比翼鸟           ",7700000,10000));
         enemy.Add(new EnemyState("  鱼妇             ",7800000,10000));
         enemy.Add(new EnemyState("  凰鸟             ",7900000,10000));
         enemy.Add(new EnemyState("  少鵹             ",8000000,10000));
         enemy.Add(new EnemyState("  青鸟             ",8100000,10000));
         enemy.Add(new EnemyState("  白鸟             ",8200000,10000));
         enemy.Add(new EnemyState("  鸀鸟             ",8300000,10000));
         // Several names recur in this stretch with the same padding, for example the ones at
         // indices 227 and 235 and at indices 224 and 228, so by-name lookup within the padded
         // block also returns only the lower index.
         enemy.Add(new EnemyState("  鸾鸟             ",8400000,10000));
         enemy.Add(new EnemyState("  青鸟             ",8500000,10000));
         enemy.Add(new EnemyState("  黄鸟             ",8600000,10000));
         enemy.Add(new EnemyState("  天犬             ",8700000,10000));
         enemy.Add(new EnemyState("  琴虫             ",8800000,10000));
         enemy.Add(new EnemyState("  麈               ",8900000,10000));
         enemy.Add(new EnemyState("  猎猎             ",9000000,10000));
         enemy.Add(new EnemyState("  戎宣王尸         ",9100000,10000));
         enemy.Add(new EnemyState("  鸾鸟             ",9200000,10000));
         enemy.Add(new EnemyState("  猩猩             ",9300000,10000));
         enemy.Add(new EnemyState("  孔雀             ",9400000,10000));
         enemy.Add(new EnemyState("  黑豹             ",9500000,10000));
         enemy.Add(new EnemyState("  凤鸟             ",9600000,10000));
         enemy.Add(new EnemyState("  黑蛇             ",9700000,10000));
         enemy.Add(new EnemyState("  翳鸟             ",9800000,10000));
         enemy.Add(new EnemyState("  黑虎             ",9900000,10000));
         // Indices 243 and 244 share the first integer 10000000, so a search by that value returns
         // index 243 unless the caller also checks the name.
         enemy.Add(new EnemyState("  蠕蛇             ",10000000,10000));
         enemy.Add(new EnemyState("  菌狗             ",10000000,10000));
         // After the tie the step in the first integer becomes one million per record, 11000000 at
         // index 245, apart from a gap of two million between indices 247 and 248.
         enemy.Add(new EnemyState("  玄鸟             ",11000000,10000));
         enemy.Add(new EnemyState("  黑狐             ",12000000,10000));
         enemy.Add(new EnemyState("  窫窳             ",13000000,10000));
         enemy.Add(new EnemyState("  翠鸟             ",15000000,10000));
         enemy.Add(new EnemyState("  黑蛇             ",16000000,10000));
         enemy.Add(new EnemyState("  龙首鸟身神       ",17000000,10000));
         enemy.Add(new EnemyState("  龙身鸟头         ",18000000,10000));
         enemy.Add(new EnemyState("  龙身人面神       ",19000000,10000));
         enemy.Add(new EnemyState("  羭次山神         ",20000000,10000));
         enemy.Add(new EnemyState("  人面马身神       ",21000000,10000));
         enemy.Add(new EnemyState("  人面牛身神       ",22000000,10000));
         enemy.Add(new EnemyState("  钟山山神         ",23000000,10000));
         enemy.Add(new EnemyState("  英招             ",24000000,10000));
         enemy.Add(new EnemyState("  陆吾             ",25000000,10000));
         enemy.Add(new EnemyState("  长乘             ",26000000,10000));
         enemy.Add(new EnemyState("  神               ",27000000,10000));
         enemy.Add(new EnemyState("  西王母           ",28000000,10000));
         enemy.Add(new EnemyState("  帝江             ",29000000,10000));
         enemy.Add(new EnemyState("  白帝少昊         ",30000000,10000));
         enemy.Add(new EnemyState("  羊面人身神       ",31000000,10000));
         enemy.Add(new EnemyState("  江疑             ",32000000,10000));
         enemy.Add(new EnemyState("  耆童             ",33000000,10000));
         enemy.Add(new EnemyState("  人面蛇身神       ",34000000,10000));
         enemy.Add(new EnemyState("  猪身山身         ",35000000,10000));
         enemy.Add(new EnemyState("  女娃（精卫）     ",36000000,10000));
         // This name occurs again at index 288 with a different amount of padding, one leading
         // space there versus two here, so even a prefix comparison on untrimmed strings tells
         // them apart.
         enemy.Add(new EnemyState("  炎帝             ",37000000,10000));
         enemy.Add(new EnemyState("  马身人面神       ",38000000,10000));
         enemy.Add(new EnemyState("  人身龙首山神     ",39000000,10000));
         enemy.Add(new EnemyState("  兽身人面山神     ",40000000,10000));
         enemy.Add(new EnemyState("  羊角人身山神     ",41000000,10000));
         enemy.Add(new EnemyState("  薄山山神         ",42000000,10000));
         enemy.Add(new EnemyState("  武罗             ",43000000,10000));
         enemy.Add(new EnemyState("  骄虫             ",44000000,10000));
         enemy.Add(new EnemyState("  天愚神           ",45000000,10000));
         enemy.Add(new EnemyState("  计蒙             ",46000000,10000));
         enemy.Add(new EnemyState("  耕父             ",47000000,10000));
         enemy.Add(new EnemyState("  后羿             ",48000000,10000));
         // From index 282 the names carry one leading space instead of two, which again changes
         // how they compare before trimming.
         enemy.Add(new EnemyState(" 人面鸟身山神      ",49000000,10000));
         enemy.Add(new EnemyState(" 泰逢              ",50000000,10000));
         enemy.Add(new EnemyState(" 西岳华山山神      ",51000000,10000));
         enemy.Add(new EnemyState(" 猪身人面山神      ",52000000,10000));
         enemy.Add(new EnemyState(" 涉                ",53000000,10000));
         enemy.Add(new EnemyState(" 于儿              ",54000000,10000));
         enemy.Add(new EnemyState(" 炎帝              ",55000000,10000));
         // The same name, padded differently, recurs at indices 289, 302, 308 and 352; equal
         // trimmed names map to different numbers at each position.
         enemy.Add(new EnemyState(" 黄帝              ",56000000,10000));
         enemy.Add(new EnemyState(" 熏池              ",57000000,10000));
         enemy.Add(new EnemyState(" 帝台              ",58000000,10000));
         enemy.Add(new EnemyState(" 人面三首山神      ",59000000,10000));
         enemy.Add(new EnemyState(" 马身龙首山神      ",60000000,10000));
         enemy.Add(new EnemyState(" 鸟身龙首山神      ",61000000,10000));
         enemy.Add(new EnemyState(" 升山山神          ",62000000,10000));
         enemy.Add(new EnemyState(" 女尸（媱姬）      ",63000000,10000));
         enemy.Add(new EnemyState(" 龙首人面山神      ",64000000,10000));
         enemy.Add(new EnemyState(" 大禹              ",65000000,10000));
         // Whatever this record's text says, it is an ordinary entry like the rest: nothing here
         // ends the list early, and further records follow it.
         enemy.Add(new EnemyState(" 测试结束关        ",66000000,10000));
         // From index 300 the names have no leading space, only trailing padding, and the first
         // integer moves from 67000000 to 70000000 at the next record.
         enemy.Add(new EnemyState("十六神人           ",67000000,10000));
         enemy.Add(new EnemyState("祝融               ",70000000,10000));
         enemy.Add(new EnemyState("黄帝               ",71000000,10000));
         enemy.Add(new EnemyState("后羿               ",72000000,10000));
         enemy.Add(new EnemyState("女祭               ",73000000,10000));
         enemy.Add(new EnemyState("女戚               ",74000000,10000));
         enemy.Add(new EnemyState("刑天               ",75000000,10000));
         enemy.Add(new EnemyState("女丑               ",76000000,10000));
         enemy.Add(new EnemyState("黄帝               ",77000000,10000));
         enemy.Add(new EnemyState("蓐收               ",78000000,10000));
         enemy.Add(new EnemyState("烛阴               ",79000000,10000));
         enemy.Add(new EnemyState("夸父               ",80000000,10000));
         enemy.Add(new EnemyState("共工               ",81000000,10000));
         enemy.Add(new EnemyState("颛顼               ",82000000,10000));
         enemy.Add(new EnemyState("相柳               ",83000000,10000));
         enemy.Add(new EnemyState("禺强               ",84000000,10000));
         enemy.Add(new EnemyState("奢比尸             ",85000000,10000));
         enemy.Add(new EnemyState("天吴               ",86000000,10000));
         enemy.Add(new EnemyState("竖亥               ",87000000,10000));
         enemy.Add(new EnemyState("句芒               ",88000000,10000));
         enemy.Add(new EnemyState("舜                 ",89000000,10000));
         enemy.Add(new EnemyState("孟涂               ",90000000,10000));
         enemy.Add(new EnemyState("贰负               ",91000000,10000));
         enemy.Add(new EnemyState("危                 ",92000000,10000));
         enemy.Add(new EnemyState("后稷               ",93000000,10000));
         enemy.Add(new EnemyState("西王母             ",94000000,10000));
         enemy.Add(new EnemyState("喾                 ",95000000,10000));
         enemy.Add(new EnemyState("王子夜             ",96000000,10000));
         enemy.Add(new EnemyState("贰负               ",97000000,10000));
         enemy.Add(new EnemyState("丹朱               ",98000000,10000));
         enemy.Add(new EnemyState("登比氏             ",99000000,10000));
         // From index 331 the second integer doubles to 20000, and indices 331 and 332 share the
         // first integer 100000000.
         enemy.Add(new EnemyState("据比               ",100000000,20000));
         enemy.Add(new EnemyState("舜夷               ",100000000,20000));
         enemy.Add(new EnemyState("宵明               ",110000000,20000));
         enemy.Add(new EnemyState("尧                 ",120000000,20000));
         enemy.Add(new EnemyState("冰                 ",130000000,20000));
         // The first integer skips from 130000000 to 150000000 here, a pattern repeated at index
         // 424.
         enemy.Add(new EnemyState("烛光               ",150000000,20000));
         enemy.Add(new EnemyState("雷神               ",160000000,20000));
         enemy.Add(new EnemyState("舜                 ",170000000,20000));
         enemy.Add(new EnemyState("颛顼               ",180000000,20000));
         enemy.Add(new EnemyState("夸父               ",190000000,20000));
         enemy.Add(new EnemyState("梨<雷鬼> 尸        ",200000000,20000));
         enemy.Add(new EnemyState("思女               ",210000000,20000));
         enemy.Add(new EnemyState("折丹               ",220000000,20000));
         enemy.Add(new EnemyState("河伯               ",230000000,20000));
         enemy.Add(new EnemyState("帝俊               ",240000000,20000));
         enemy.Add(new EnemyState("应龙               ",250000000,20000));
         enemy.Add(new EnemyState("晏龙               ",260000000,20000));
         enemy.Add(new EnemyState("帝鸿               ",270000000,20000));
         enemy.Add(new EnemyState("禺䝞               ",280000000,20000));
         enemy.Add(new EnemyState("戏                 ",290000000,20000));
         enemy.Add(new EnemyState("鹓                 ",300000000,20000));
         enemy.Add(new EnemyState("黄帝               ",310000000,20000));
         enemy.Add(new EnemyState("司幽               ",320000000,20000));
         enemy.Add(new EnemyState("黑齿               ",330000000,20000));
         enemy.Add(new EnemyState("禺京               ",340000000,20000));
         enemy.Add(new EnemyState("奢比尸             ",350000000,20000));
         enemy.Add(new EnemyState("蚩尤               ",360000000,20000));
         enemy.Add(new EnemyState("思士               ",370000000,20000));
         enemy.Add(new EnemyState("天吴               ",380000000,20000));
         enemy.Add(new EnemyState("王亥               ",390000000,20000));
         enemy.Add(new EnemyState("女丑               ",400000000,20000));
         // The first integer keeps rising by 10000000 per record, for example 410000000 at index
         // 362 and 470000000 at index 368.
         enemy.Add(new EnemyState("孙悟空             ",410000000,20000));
         enemy.Add(new EnemyState("唐僧               ",420000000,20000));
         enemy.Add(new EnemyState("猪八戒             ",430000000,20000));
         enemy.Add(new EnemyState("沙僧               ",440000000,20000));
         enemy.Add(new EnemyState("如来佛祖           ",450000000,20000));
         enemy.Add(new EnemyState("观音菩萨           ",460000000,20000));
         enemy.Add(new EnemyState("唐太宗             ",470000000,20000));
         enemy.Add(new EnemyState("玉皇大帝           ",480000000,20000));
         enemy.Add(new EnemyState("太白金星           ",490000000,20000));
         enemy.Add(new EnemyState("太上老君           ",500000000,20000));
         enemy.Add(new EnemyState("东海龙王           ",510000000,20000));
         enemy.Add(new EnemyState("阎王               ",520000000,20000));
         enemy.Add(new EnemyState("哪吒               ",530000000,20000));
         enemy.Add(new EnemyState("木吒               ",540000000,20000));
         enemy.Add(new EnemyState("托塔天王           ",550000000,20000));
         enemy.Add(new EnemyState("西海龙王           ",560000000,20000));
         enemy.Add(new EnemyState("小白龙             ",570000000,20000));
         enemy.Add(new EnemyState("菩提祖师           ",580000000,20000));
         enemy.Add(new EnemyState("马猴               ",590000000,20000));
         enemy.Add(new EnemyState("白毛猴             ",600000000,20000));
         enemy.Add(new EnemyState("千里眼             ",610000000,20000));
         enemy.Add(new EnemyState("顺风耳             ",620000000,20000));
         enemy.Add(new EnemyState("老店主             ",630000000,20000));
         enemy.Add(new EnemyState("堂倌               ",640000000,20000));
         enemy.Add(new EnemyState("斜月三星洞道       ",650000000,20000));
         enemy.Add(new EnemyState("斜月三星洞道       ",660000000,20000));
         enemy.Add(new EnemyState("灵台方寸山樵       ",670000000,20000));
         // The first integer jumps from 670000000 to 700000000 here, after indices 386 and 387,
         // which share the same name with different first integers.
         enemy.Add(new EnemyState("武曲星君           ",700000000,20000));
         enemy.Add(new EnemyState("混世魔王           ",710000000,20000));
         enemy.Add(new EnemyState("独角鬼王           ",720000000,20000));
         enemy.Add(new EnemyState("牛魔王             ",730000000,20000));
         enemy.Add(new EnemyState("巨灵神             ",740000000,20000));
         enemy.Add(new EnemyState("御马间监丞         ",750000000,20000));
         enemy.Add(new EnemyState("御马间监副         ",760000000,20000));
         enemy.Add(new EnemyState("赤脚大仙           ",770000000,20000));
         enemy.Add(new EnemyState("王母娘娘           ",780000000,20000));
         enemy.Add(new EnemyState("二郎神             ",790000000,20000));
         enemy.Add(new EnemyState("太乙救苦天尊       ",800000000,20000));
         enemy.Add(new EnemyState("勾死人             ",810000000,20000));
         enemy.Add(new EnemyState("灵吉菩萨           ",820000000,20000));
         enemy.Add(new EnemyState("文殊菩萨           ",830000000,20000));
         enemy.Add(new EnemyState("福星               ",840000000,20000));
         enemy.Add(new EnemyState("禄星               ",850000000,20000));
         enemy.Add(new EnemyState("寿星               ",860000000,20000));
         enemy.Add(new EnemyState("蟠桃园土地         ",870000000,20000));
         enemy.Add(new EnemyState("七仙女             ",880000000,20000));
         enemy.Add(new EnemyState("仙鹤               ",890000000,20000));
         enemy.Add(new EnemyState("灌江口鬼判         ",900000000,20000));
         enemy.Add(new EnemyState("增长天王           ",910000000,20000));
         enemy.Add(new EnemyState("多闻天王           ",920000000,20000));
         enemy.Add(new EnemyState("广目天王           ",930000000,20000));
         enemy.Add(new EnemyState("陈光蕊             ",940000000,20000));
         enemy.Add(new EnemyState("殷温娇             ",950000000,20000));
         enemy.Add(new EnemyState("刘洪               ",960000000,20000));
         enemy.Add(new EnemyState("高太公             ",970000000,20000));
         enemy.Add(new EnemyState("高老太             ",980000000,20000));
         // Index 418 holds the largest first integer of the run, 990000000; the next record drops
         // back.
         enemy.Add(new EnemyState("高翠兰             ",990000000,20000));
         // The first integer restarts at 100000000 at index 419 and repeats the sequence that
         // began at index 331 (100000000 twice, 110000000, 120000000, 130000000, 150000000 and so
         // on), so across the whole list the first integer is not sorted and a search on it can
         // match records in both runs.
         enemy.Add(new EnemyState("高才               ",100000000,20000));
         enemy.Add(new EnemyState("地保               ",100000000,20000));
         enemy.Add(new EnemyState("高家丫鬟           ",110000000,20000));
         enemy.Add(new EnemyState("黎山老母           ",120000000,20000));
         enemy.Add(new EnemyState("黄风怪             ",130000000,20000));
         enemy.Add(new EnemyState("镇元大仙           ",150000000,20000));
         enemy.Add(new EnemyState("五庄观土地         ",160000000,20000));
         enemy.Add(new EnemyState("白骨精             ",170000000,20000));
         enemy.Add(new EnemyState("平顶山老道士       ",180000000,20000));
         enemy.Add(new EnemyState("乌鸡国国王         ",190000000,20000));
         enemy.Add(new EnemyState("乌鸡国王后         ",200000000,20000));
         enemy.Add(new EnemyState("乌鸡国太子         ",210000000,20000));
         enemy.Add(new EnemyState("童子               ",220000000,20000));
         enemy.Add(new EnemyState("宝林寺僧官         ",230000000,20000));
         enemy.Add(new EnemyState("井龙王             ",240000000,20000));
         enemy.Add(new EnemyState("妖道               ",250000000,20000));
         enemy.Add(new EnemyState("乌鸡国太监         ",260000000,20000));
         // In this second run the first integer again rises by 10000000 per record, 270000000 at
         // index 436 up to 470000000 at index 456.
         enemy.Add(new EnemyState("红孩儿             ",270000000,20000));
         enemy.Add(new EnemyState("铁扇公主           ",280000000,20000));
         enemy.Add(new EnemyState("玉面狐             ",290000000,20000));
         enemy.Add(new EnemyState("火焰山土地         ",300000000,20000));
         enemy.Add(new EnemyState("万圣老龙王         ",310000000,20000));
         enemy.Add(new EnemyState("祭赛国国王         ",320000000,20000));
         enemy.Add(new EnemyState("金光寺老和尚       ",330000000,20000));
         enemy.Add(new EnemyState("金光寺老方丈       ",340000000,20000));
         enemy.Add(new EnemyState("二小和尚           ",350000000,20000));
         enemy.Add(new EnemyState("小和尚             ",360000000,20000));
         enemy.Add(new EnemyState("奔波儿灞           ",370000000,20000));
         enemy.Add(new EnemyState("灞波儿奔           ",380000000,20000));
         enemy.Add(new EnemyState("天竺国国王         ",390000000,20000));
         enemy.Add(new EnemyState("天竺国王后         ",400000000,20000));
         enemy.Add(new EnemyState("布金禅寺老僧       ",410000000,20000));
         enemy.Add(new EnemyState("阿傩               ",420000000,20000));
         enemy.Add(new EnemyState("迦叶               ",430000000,20000));
         enemy.Add(new EnemyState("金顶大仙           ",440000000,20000));
         enemy.Add(new EnemyState("撑船人             ",450000000,20000));
         enemy.Add(new EnemyState("长眉罗汉           ",460000000,20000));
         // Index 456 ends the run with 470000000, which also occurs at index 368, so a search by
         // the first integer alone finds two records.
         enemy.Add(new EnemyState("大鹏尊者           ",470000000,20000));
         // The final record, index 457, has the largest first integer, 2000000000, and the only
         // second integer of 100000. As an int literal it fits under int.MaxValue of 2147483647,
         // but with only 147483647 to spare, so int arithmetic that adds more than that to it
         // overflows.
         enemy.Add(new EnemyState("上古女帝【梦凝寒】 ",2000000000,100000));
    }
}
