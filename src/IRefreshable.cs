/// <summary>
/// Declares a single parameterless Refresh method with no return value.
/// </summary>
internal interface IRefreshable
{
	void Refresh();
}
