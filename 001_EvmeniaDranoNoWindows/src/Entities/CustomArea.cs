using System;

namespace Evmenia.DranoNo.Windows.Entities
{
	/// <summary>
	/// CustomArea 自定义区域结构
	/// </summary>
	public class CustomArea
	{
		#region	字段定义

		/// <summary>
		/// 自定义区域记录ID
		/// </summary>
		private int recordId=0;

		/// <summary>
		/// 区域所属帐号
		/// </summary>
		private string nick=string.Empty;

		/// <summary>
		/// 区域标题
		/// </summary>
		private string areaTitle=string.Empty;

		/// <summary>
		/// 区域内所有ID集
		/// </summary>
		private string areaIdSet=string.Empty;

		/// <summary>
		/// 区域内所有名称集
		/// </summary>
		private string areaNameSet=string.Empty;

		/// <summary>
		/// 区域创建时间
		/// </summary>
		private DateTime createTime=DateTime.Now.AddYears(-1);

		#endregion

		#region	属性定义

		/// <summary>
		/// 自定义区域记录ID
		/// </summary>
		public int RecordId
		{
			get	{return recordId;}
			set	{recordId=value;}
		}

		/// <summary>
		/// 区域所属帐号
		/// </summary>
		public string Nick
		{
			get	{return nick;}
			set	{nick=value;}
		}

		/// <summary>
		/// 区域标题
		/// </summary>
		public string AreaTitle
		{
			get	{return areaTitle;}
			set	{areaTitle=value;}
		}

		/// <summary>
		/// 区域内所有ID集
		/// </summary>
		public string AreaIdSet
		{
			// The ID set and the name set are plain strings, and the class does not check that
			// they match each other.
			get	{return areaIdSet;}
			set	{areaIdSet=value;}
		}

		/// <summary>
		/// 区域内所有名称集
		/// </summary>
		public string AreaNameSet
		{
			get	{return areaNameSet;}
			set	{areaNameSet=value;}
		}

		/// <summary>
		/// 区域创建时间
		/// </summary>
		public DateTime CreateTime
		{
			get	{return createTime;}
			set	{createTime=value;}
		}

		#endregion

        /// <summary>
        /// Only the title is used, for example "[South]", so two areas with the same title look the
        /// same in lists.
        /// </summary>
        public override string ToString()
        {
            return "[" + AreaTitle + "]";
        }
    }
}
