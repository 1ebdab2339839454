[System.Serializable]
public class ToDo : ICloneable<ToDo>
{
	public string Content;
	public bool IsAchieved;

	/// <summary>
	/// A field-by-field copy; any new field must be added here too.
	/// </summary>
	public ToDo Clone()
	{
		return new ToDo { Content = Content, IsAchieved = IsAchieved };
	}
}
