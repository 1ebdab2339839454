/// <summary>
/// A typed Clone, so callers get T back without a cast.
/// </summary>
public interface ICloneable<T>
{
	T Clone();
}
