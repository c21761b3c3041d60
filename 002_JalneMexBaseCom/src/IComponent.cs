namespace JalneMex.BaseCom
{
	/// <summary>
	/// 기본 컴포넌트 인터페이스 설정
	/// </summary>
	public interface IComponent
	{
		/// <summary>
		/// DB연동을 위한 OID, 
		/// <remarks>
		/// UI상에 보여질 필요가 없다. 
		/// </remarks>
		/// </summary>
		int Id
		{
			// This contract sets no range or uniqueness on Id; each implementation decides that.
			get;
			set;
		}
		/// <summary>
		/// 컴포넌트의 이름
		/// </summary>
		string Name
		{
			get;
			set;
		}
		/// <summary>
		/// 컴포넌트의 설명
		/// </summary>
		string Description
		{
			get;
			set;
		}
	}
}
