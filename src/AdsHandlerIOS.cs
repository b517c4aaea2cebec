/// <summary>
/// Empty class with no members; it holds no state and does nothing.
/// </summary>
public class AdsHandlerIOS
{
	
}
