namespace _soldeLin.MyPhoneClient.BusyLamp
{
	/// <summary>
	/// What a busy lamp key does; NotSet is an unassigned key.
	/// </summary>
	public enum BusyLampFieldType
	{
		NotSet,
		BLF,
		SpeedDial,
		CustomSpeedDial,
		SharedParking,
		QueueLogin,
		ProfileStatus,
		Line
	}
}
