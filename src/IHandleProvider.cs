/// <summary>
/// Implementers supply one CreateHandle method that returns an ISequenceCursor.
/// </summary>
internal interface IHandleProvider
{
	ISequenceCursor CreateHandle();
}
