using System;

[System.Serializable]
public class CallHistory : ICloneable<CallHistory>
{
	public string Name;
	public string Number;
	public DateTime CallDate;
	public int ReceivedSent;

	public CallHistory(string newName, string newNumber, DateTime newDate, int newRS)
	{
		Name = newName;
		Number = newNumber;
		CallDate = newDate;
		ReceivedSent = newRS;
	}

	/// <summary>
	/// A field-by-field copy; any new field must be added here too.
	/// </summary>
	public CallHistory Clone()
	{
		return new CallHistory(Name, Number, CallDate, ReceivedSent);
	}
}
