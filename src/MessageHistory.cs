/*
 * Holds one message record that sorts newest first and can be copied field by field.
 */
using System;

[System.Serializable]
public class MessageHistory : IComparable<MessageHistory>, ICloneable<MessageHistory>
{
	public string Name;
	public string Number;
	public DateTime MessageDate;
	public int ReceivedSent;
	public string Content;
	public int IntForEvent;

	public MessageHistory(string newName, string newNumber, DateTime newDate, int newRS, string newContent, int newInt = 0)
	{
		Name = newName;
		Number = newNumber;
		MessageDate = newDate;
		ReceivedSent = newRS;
		Content = newContent;
		IntForEvent = newInt;
	}

	public MessageHistory Clone()
	{
		// The constructor values are all overwritten below, but ClockController.me must exist
		// because GetDateTime is still called.
		MessageHistory newMessageHistory = new MessageHistory(string.Empty, string.Empty, ClockController.me.GetDateTime(), 0, null);
		newMessageHistory.Name = Name;
		newMessageHistory.Number = Number;
		newMessageHistory.MessageDate = MessageDate;
		newMessageHistory.ReceivedSent = ReceivedSent;
		newMessageHistory.Content = Content;
		newMessageHistory.IntForEvent = IntForEvent;

		return newMessageHistory;
	}

	public int CompareTo(MessageHistory other)
	{
		// Negating the date comparison makes ascending sorts put later dates first.
		return MessageDate.CompareTo(other.MessageDate) * -1;
	}

	public override string ToString()
	{
		// Number and IntForEvent are left out of this text.
		return Name + "," + MessageDate + "," + ReceivedSent + "," + Content;
	}
}
