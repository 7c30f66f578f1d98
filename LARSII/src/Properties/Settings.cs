/*
 * Holds the program's per-user settings as a single shared ApplicationSettingsBase instance
 * reached through Default. Each property reads or writes the base indexer under a key equal to its
 * own name and casts the stored object to its type. When no saved value exists, the settings
 * framework converts the DefaultSettingValue string to that type. Save first writes every property
 * back to itself so each one counts as set, and only then hands off to the base Save.
 */
using System.Configuration;
using System.IO.Ports;
using PRIRONOR.DevicePackage.IO;

namespace LARSII.Properties
{
	/// <summary>
	/// The program's user settings, declared in LARSII.exe.config, with their defaults here; the
	/// values a user changes are saved per user by the settings provider.
	/// </summary>
	public sealed class Settings : ApplicationSettingsBase
	{
		/// <summary>
		/// The static initializer runs once, so all callers share this one instance and its loaded
		/// values. Synchronized marks it for thread-synchronized access to those values.
		/// </summary>
		private static Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		/// <summary>
		/// Every value is set before saving: Mono's settings provider writes a value that was not
		/// set as empty, which would lose its default on the next start.
		/// </summary>
		public override void Save()
		{
			// Properties is built from the attributed members of this class, so a newly added
			// setting is covered by this loop without further change.
			foreach (SettingsProperty property in this.Properties)
			{
				// The read returns the saved or default value and the write stores it back. This
				// also raises SettingChanging and PropertyChanged once per setting, even though no
				// value changes.
				this[property.Name] = this[property.Name];
			}
			base.Save();
		}

		/// <summary>
		/// The key string must equal the property name, and the stored object is cast straight to
		/// the property type. A mismatched key or type makes the accessor throw.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("True")]
		public bool CallUpgrade { get { return (bool)this["CallUpgrade"]; } set { this["CallUpgrade"] = value; } }

		[UserScopedSetting, DefaultSettingValue("English")]
		public string Language { get { return (string)this["Language"]; } set { this["Language"] = value; } }

		[UserScopedSetting, DefaultSettingValue("0")]
		public int User_Level { get { return (int)this["User_Level"]; } set { this["User_Level"] = value; } }

		[UserScopedSetting, DefaultSettingValue("0")]
		public int User_Level_ANA { get { return (int)this["User_Level_ANA"]; } set { this["User_Level_ANA"] = value; } }

		/// <summary>
		/// Enum defaults such as this one are given as member names and converted by name, so
		/// renaming the enum member breaks loading the default.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("Ethernet")]
		public DeviceType DeviceType { get { return (DeviceType)this["DeviceType"]; } set { this["DeviceType"] = value; } }

		[UserScopedSetting, DefaultSettingValue("")]
		public string WindowState { get { return (string)this["WindowState"]; } set { this["WindowState"] = value; } }

		[UserScopedSetting, DefaultSettingValue("1024")]
		public int WindowWidth { get { return (int)this["WindowWidth"]; } set { this["WindowWidth"] = value; } }

		[UserScopedSetting, DefaultSettingValue("768")]
		public int WindowHeight { get { return (int)this["WindowHeight"]; } set { this["WindowHeight"] = value; } }

		[UserScopedSetting, DefaultSettingValue("0")]
		public int WindowLocationX { get { return (int)this["WindowLocationX"]; } set { this["WindowLocationX"] = value; } }

		[UserScopedSetting, DefaultSettingValue("0")]
		public int WindowLocationY { get { return (int)this["WindowLocationY"]; } set { this["WindowLocationY"] = value; } }

		/// <summary>
		/// Together the serial defaults describe 9600 baud, 8 data bits, no parity and one stop bit
		/// on COM1, with DTR on and XOnXOff flow control.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("9600")]
		public int Comm_BaudRate { get { return (int)this["Comm_BaudRate"]; } set { this["Comm_BaudRate"] = value; } }

		[UserScopedSetting, DefaultSettingValue("8")]
		public int Comm_DataBits { get { return (int)this["Comm_DataBits"]; } set { this["Comm_DataBits"] = value; } }

		[UserScopedSetting, DefaultSettingValue("COM1")]
		public string Comm_Port { get { return (string)this["Comm_Port"]; } set { this["Comm_Port"] = value; } }

		[UserScopedSetting, DefaultSettingValue("None")]
		public Parity Comm_Parity { get { return (Parity)this["Comm_Parity"]; } set { this["Comm_Parity"] = value; } }

		[UserScopedSetting, DefaultSettingValue("One")]
		public StopBits Comm_StopBits { get { return (StopBits)this["Comm_StopBits"]; } set { this["Comm_StopBits"] = value; } }

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool Comm_DTR { get { return (bool)this["Comm_DTR"]; } set { this["Comm_DTR"] = value; } }

		[UserScopedSetting, DefaultSettingValue("XOnXOff")]
		public Handshake Comm_Handshake { get { return (Handshake)this["Comm_Handshake"]; } set { this["Comm_Handshake"] = value; } }

		[UserScopedSetting, DefaultSettingValue("SerialInterfaceSmartMode")]
		public InterfaceParamsMode Comm_ParamSet { get { return (InterfaceParamsMode)this["Comm_ParamSet"]; } set { this["Comm_ParamSet"] = value; } }

		[UserScopedSetting, DefaultSettingValue("None")]
		public HardwareHandshakeMode Comm_HardwareHS { get { return (HardwareHandshakeMode)this["Comm_HardwareHS"]; } set { this["Comm_HardwareHS"] = value; } }

		/// <summary>
		/// The address and port are kept as a plain string and int. Nothing here checks that they
		/// form a reachable endpoint.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("127.0.0.1")]
		public string Ethernet_IpAddress { get { return (string)this["Ethernet_IpAddress"]; } set { this["Ethernet_IpAddress"] = value; } }

		[UserScopedSetting, DefaultSettingValue("8001")]
		public int Ethernet_Port { get { return (int)this["Ethernet_Port"]; } set { this["Ethernet_Port"] = value; } }

		[UserScopedSetting, DefaultSettingValue("")]
		public string Path_To_eLoader { get { return (string)this["Path_To_eLoader"]; } set { this["Path_To_eLoader"] = value; } }

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool ConnectServiceMode { get { return (bool)this["ConnectServiceMode"]; } set { this["ConnectServiceMode"] = value; } }

		[UserScopedSetting, DefaultSettingValue("1000")]
		public int BalanceDisplayUpdateRate { get { return (int)this["BalanceDisplayUpdateRate"]; } set { this["BalanceDisplayUpdateRate"] = value; } }

		[UserScopedSetting, DefaultSettingValue("5")]
		public int Usp41LinearityPoints { get { return (int)this["Usp41LinearityPoints"]; } set { this["Usp41LinearityPoints"] = value; } }

		[UserScopedSetting, DefaultSettingValue("")]
		public string UniqueDailyFileCounter { get { return (string)this["UniqueDailyFileCounter"]; } set { this["UniqueDailyFileCounter"] = value; } }
	}
}
