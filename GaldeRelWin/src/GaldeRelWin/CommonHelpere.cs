/*
 * Static display helpers. One turns a Unix-seconds timestamp into minute-precision text; the other
 * maps Chinese country names to international dialing codes. The only state is the shared
 * dictionary, which is built once when the type is first used.
 */
namespace GaldeRelWin;

public static class CommonHelpere
{
    /// <summary>
    /// Adds the seconds to the 1970-01-01 epoch and formats the result with no time-zone
    /// conversion, so the text is UTC wall time. For example, 90061 gives "1970-01-02 01:01", and
    /// negative values give dates before 1970.
    /// </summary>
    public static string formatedate(long date)
    {
        var dtStart = new DateTime(1970, 1, 1, 0, 0, 0);
        // The multiplication is unchecked, so very large inputs wrap instead of failing here.
        long lTime = dtStart.Ticks + date * TimeSpan.TicksPerSecond;
        // Throws ArgumentOutOfRangeException when the tick total falls outside the DateTime range.
        DateTime toNow = new DateTime(lTime);
        return toNow.ToString("yyyy-MM-dd HH:mm");
    }

    /// <summary>
    /// Keys are country names and values are dialing codes with a leading "+". The initializer
    /// calls Add for each entry, so a repeated key would throw at type initialization. Values may
    /// repeat, for example "+1" appears twice, so looking up a country from a code is not unique.
    /// The field is public and mutable, so every caller shares any change made to it.
    /// </summary>
    public static Dictionary<string, string> NationalCodes = new Dictionary<string, string>()
    {
        {"美国","+1"},
        {"埃及","+20"},
        {"摩洛哥","+212"},
        {"阿尔及利亚","+213"},
        {"突尼斯","+216"},
        {"利比亚","+218"},
        {"冈比亚","+220"},
        {"塞内加尔","+221"},
        {"毛里塔尼亚","+222"},
        {"马里","+223"},
        {"几内亚","+224"},
        {"科特迪瓦","+225"},
        {"布基拉法索","+226"},
        {"尼日尔","+227"},
        {"多哥","+228"},
        {"贝宁","+229"},
        {"毛里求斯","+230"},
        {"利比里亚","+231"},
        {"塞拉利昂","+232"},
        {"加纳","+233"},
        {"尼日利亚","+234"},
        {"乍得","+235"},
        {"中非","+236"},
        {"喀麦隆","+237"},
        {"佛得角","+238"},
        {"圣多美","+239"},
        {"刚果","+243"},
        {"埃塞俄比亚","+251"},
        {"肯尼亚","+254"},
        {"南非","+27"},
        {"希腊","+30"},
        {"加拿大","+1"},
        {"荷兰","+31"},
        {"比利时","+32"},
        {"法国","+33"},
        {"西班牙","+34"},
        {"直布罗陀","+350"},
        {"葡萄牙","+351"},
        {"卢森堡","+352"},
        {"爱尔兰","+353"},
        {"冰岛","+354"},
        {"阿尔巴尼亚","+355"},
        {"马耳他","+356"},
        {"塞浦路斯","+357"},
        {"芬兰","+358"},
        {"保加利亚","+359"},
        {"匈牙利","+36"},
        {"立陶宛","+370"},
        {"拉脱维亚","+371"},
        {"爱沙尼亚","+372"},
        {"摩尔多瓦","+373"},
        {"亚美尼亚共和国","+374"},
        {"白俄罗斯共和国","+375"},
        {"安道尔","+376"},
        {"摩纳哥","+377"},
        {"圣马力诺","+378"},
        {"梵蒂冈","+379"},
        {"乌克兰","+380"},
        {"南斯拉夫","+381"},
        {"科罗地亚","+385"},
        {"斯洛文尼亚","+386"},
        {"波斯尼亚和塞哥维那","+387"},
        {"马其顿","+389"},
        {"意大利","+39"},
        {"罗马尼亚","+40"},
        {"瑞士","+41"},
        {"捷克","+420"},
        {"斯洛伐克","+421"},
        {"列支敦士登","+423"},
        {"奥地利","+43"},
        {"英国","+44"},
        {"丹麦","+45"},
        {"瑞典","+46"},
        {"挪威","+47"},
        {"波兰","+48"},
        {"德国","+49"},
        {"墨西哥","+52"},
        {"巴西","+55"},
        {"智利","+56"},
        {"哥伦比亚","+57"},
        {"委内瑞拉","+58"},
        {"马来西亚","+60"},
        {"澳大利亚","+61"},
        {"印度尼西亚","+62"},
        {"菲律宾","+63"},
        {"新加坡","+65"},
        {"泰国","+66"},
        {"文莱","+673"},
        {"俄罗斯联邦","+7"},
        {"日本","+81"},
        {"韩国","+82"},
        {"越南","+84"},
        {"朝鲜","+850"},
        {"香港(中国)","+852"},
        {"澳门(中国)","+853"},
        {"柬埔寨","+855"},
        {"老挝","+856"},
        {"中国","+86"},
        {"孟加拉国","+880"},
        {"台湾(中国)","+886"},
        {"土耳其","+90"},
        {"印度","+91"},
        {"巴基斯坦","+92"},
        {"阿富汗","+93"},
        {"斯里兰卡","+94"},
        {"缅甸","+95"},
        {"马尔代夫","+960"},
        {"黎巴嫩","+961"},
        {"约旦","+962"},
        {"叙利亚","+963"},
        {"伊拉克","+964"},
        {"科威特","+965"},
        {"沙特阿拉伯","+966"},
        {"阿曼","+968"},
        {"巴勒斯坦","+970"},
        {"阿联酋","+971"},
        {"以色列","+972"},
        {"巴林","+973"},
        {"卡塔尔","+974"},
        {"不丹","+975"},
        {"蒙古","+976"},
        {"尼泊尔","+977"},
        {"伊朗","+98"},
        {"塔吉克斯坦共和国","+992"},
        {"土库曼斯坦共和国","+993"},
        {"格鲁吉亚共和国","+995"},
        {"吉尔吉斯坦共和国","+996"},
        {"哈萨克斯坦共和国","+997"},
        {"乌兹别克斯坦共和国","+998"},
    };

}
