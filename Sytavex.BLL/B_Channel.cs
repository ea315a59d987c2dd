namespace Sytavex.BLL
{
	/// <summary>
	///B_Channel
	/// </summary>
	public class B_Channel
	{
		private readonly Sytavex.DALFactory.IChannel dal=Sytavex.DALFactory.DataAccess.CreateChannel();
		public B_Channel()
		{}
	}
}
