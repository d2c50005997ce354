/// <summary>
/// Requires three members: IsValid, GetState returning an untyped object, and Close.
/// </summary>
internal interface ISequenceCursor
{
	bool IsValid();

	object GetState();

	void Close();
}
