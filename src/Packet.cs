/// <summary>
/// An opcode and its deserialized message, built by net_manager and offered to the registered
/// packet handlers.
/// </summary>
public class Packet
{
	public int packageID;

	public object content;
}
