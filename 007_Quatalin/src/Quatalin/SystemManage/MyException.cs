using System;

namespace Quatalin.SystemManage
{
	/// <summary>
	/// 自定义异常类
	/// </summary>
	public class MyException:Exception
	{
		/// <summary>
		/// MyException 构造函数
		/// </summary>
		/// <param name="message">
        /// 指定错误信息 
        /// 创建时间：2008-9-25 13:50:18 
        /// </param>
		public MyException(string message) : base(message)
		{
		}		
	}
}
