namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// Item 的摘要说明。
    /// 结构
    /// </summary>
    public struct Item
    {

        /// <summary>
        /// As a struct, assignment copies both fields; a default Item has null Value and Name.
        /// </summary>
        private string _value;
        /// <summary>
        /// Value 属性
        /// </summary>
        public string Value
        {
            set { _value = value; }
            get { return _value; }
        }
        private string _name;
        /// <summary>
        /// Name 属性
        /// </summary>
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
    }
}
