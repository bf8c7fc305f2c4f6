/*
 * Reads one named value from SystemSet; a missing name and a NULL value both come back as an empty
 * string.
 */
using SolroMex.Common;

namespace SolroMex.BLL
{
    public class QPOtherBaseBll
    {
        /// <summary>
        /// 按名称取系统配置值，无此项时为空串
        /// </summary>
        public string GetSystemSetValueByName(string name)
        {
            object value = DbHelperSQLite.GetSingle("SELECT Value FROM SystemSet WHERE Name = @name", "@name", name);
            return value == null ? string.Empty : value.ToString();
        }
    }
}
