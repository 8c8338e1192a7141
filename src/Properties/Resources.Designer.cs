namespace RFID_registry_app.Properties
{
	internal class Resources
	{
        private static System.Resources.ResourceManager _resMgr;
        private static System.Globalization.CultureInfo _resCulture;
        internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(_resMgr, null))
				{
					System.Resources.ResourceManager _temp = new System.Resources.ResourceManager("RFID_registry_app.Properties.Resources", typeof(Resources).Assembly);
					_resMgr = _temp;
				}
				return _resMgr;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static System.Globalization.CultureInfo Culture
		{
			get
			{
				return _resCulture;
			}
			set
			{
				_resCulture = value;
			}
		}
	}
}
