namespace Evmenia.DranoNo.Windows.Entities
{
	/// <summary>
	/// TakeProductDetail 拣货商品及数量
	/// </summary>
	public class TakeProductDetail
	{
		#region 字段

        /// <summary>
        /// 拣货商品属性
        /// </summary>
		private string props;

        /// <summary>
        /// 拣货数量
        /// </summary>
		private double  num=0;

        /// <summary>
        /// 库存量
        /// </summary>
		private double stock=0;

		#endregion

		#region 属性

		/// <summary>
		/// 拣货商品属性
		/// </summary>
		public string Props
		{
			get
			{
				return props;
			}
			set
			{
				props=value;
			}
		}

		/// <summary>
		/// 拣货数量
		/// </summary>
		public double Num
		{
			// The picking quantity is a double, so fractional amounts are allowed. It starts at 0.
			get
			{
				return num;
			}
			set
			{
				num=value;
			}
		}

		/// <summary>
		/// 库存量
		/// </summary>
		public double Stock
		{
			get
			{
				return stock;
			}
			set
			{
				stock=value;
			}
		}

		#endregion

	}
}
