namespace DTUCon.Properties
{
	/// <summary>
	/// Properties/Resources.resx の文字列を読む厳密に型指定されたリソースクラス
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get {
				if ( resourceMan == null ) {
					resourceMan = new global::System.Resources.ResourceManager("DTUCon.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static string CompanyName
		{
			get { return ResourceManager.GetString("CompanyName"); }
		}

		internal static string ProductName
		{
			get { return ResourceManager.GetString("ProductName"); }
		}
	}
}
