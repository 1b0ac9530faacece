using System.CodeDom.Compiler;
using System.Configuration;

namespace file_upload_v2019.Properties
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.7.0.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		[ApplicationScopedSetting]
		[DefaultSettingValue("192.168.1.111")]
		public string local_server
		{
			get
			{
				return ((string)(this["local_server"]));
			}
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("http://192.168.1.141:8905/storm/upload/search")]
		public string fetch_intranet
		{
			get
			{
				return ((string)(this["fetch_intranet"]));
			}
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("http://203.0.113.47:8905/storm/upload/search")]
		public string fetch_internet
		{
			get
			{
				return ((string)(this["fetch_internet"]));
			}
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("http://192.168.1.141:51029/api/storm/update")]
		public string update_intranet
		{
			get
			{
				return ((string)(this["update_intranet"]));
			}
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("http://203.0.113.47:51029/api/storm/update")]
		public string update_internet
		{
			get
			{
				return ((string)(this["update_internet"]));
			}
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("http://192.168.1.141:8905/m/storm/all")]
		public string fetch_table_intranet
		{
			get
			{
				return ((string)(this["fetch_table_intranet"]));
			}
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("http://203.0.113.47:8905/m/storm/all")]
		public string fetch_table_internet
		{
			get
			{
				return ((string)(this["fetch_table_internet"]));
			}
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("http://192.168.1.143:51131/md5/exist/")]
		public string check_file_md5_url_intranet
		{
			get
			{
				return ((string)(this["check_file_md5_url_intranet"]));
			}
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("http://203.0.113.46:51131/md5/exist/")]
		public string check_file_md5_url_internet
		{
			get
			{
				return ((string)(this["check_file_md5_url_internet"]));
			}
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("http://192.168.1.143:51131/md5/add/")]
		public string add_file_md5_url_intranet
		{
			get
			{
				return ((string)(this["add_file_md5_url_intranet"]));
			}
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("http://203.0.113.46:51131/md5/add/")]
		public string add_file_md5_url_internet
		{
			get
			{
				return ((string)(this["add_file_md5_url_internet"]));
			}
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("http://203.0.113.155:8307/login/pwd")]
		public string user_login_url
		{
			get
			{
				return ((string)(this["user_login_url"]));
			}
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("203.0.113.43")]
		public string host
		{
			get
			{
				return ((string)(this["host"]));
			}
		}
	}
}
