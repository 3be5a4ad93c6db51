/*
 * Keeps four fixed lists of autocomplete words for search and joins them into one new list
 * whenever a caller asks for it.
 */
using System.Collections.Generic;

namespace CourHotword
{
    public partial class CourHotword
    {
        #region 添加搜索自动补全词
        private static readonly List<string> HotWordTableFirst = new List<string>(new string[] {
                "教学楼","实验楼","图书馆","操场","体育场","科技大厦","科技楼","科技会堂",
                "外国语学院楼","外国语学院接待中心","专家楼","古槐楼","新安楼","幼稚园","爱新苑","通州教师开发中心",
                "校医院","浴室","食堂","动物房楼"
        });
        private static readonly List<string> HotWordTableSecond = new List<string>(new string[] {
            "教学楼阶梯教室","教学楼PBL","教学楼图书主页","教学楼教师活动室1","教学楼晨读厅","教学楼v楼","教学楼实验室","教学楼1-3","教学楼3-5","教学楼5-7",
            "教学楼4楼多媒体教室","教学楼501-矩阵","教学楼507","科技大厦二层","科技大厦ep3","科技大厦432-矩阵","科技大厦461-矩阵","科技大厦ep2","科技大厦244-矩阵","科技大厦204",
            "教学楼教室1","教学楼教室2","教学楼教室3","教学楼教室4","科技大厦241","科技大厦exper"

        });
        /// <summary>
        /// The comma after the last string is allowed in a C# array initializer and adds no empty
        /// entry, so this list holds two words.
        /// </summary>
        private static readonly List<string> HotWordTableThird = new List<string>(new string[] {
            "操场P柱西边","操场P柱东边",
        });
        private static readonly List<string> HotWordTableAddress = new List<string>(new string[] {
            "北体育路","久安路","东二环"
        });
        public static List<string> GetHotWordTable()
        {
            // Each call builds a new list, so a caller that changes the result leaves the static
            // tables as they were. Words come out in the order First, Second, Third, Address, and
            // duplicates are not removed.
            List<string> result = new List<string>();
            result.AddRange(HotWordTableFirst);
            result.AddRange(HotWordTableSecond);
            result.AddRange(HotWordTableThird);
            result.AddRange(HotWordTableAddress);
            return result;
        }
        #endregion
    }
}
