/// <summary>
/// Four pass-over sizes, None to Large, valued 0 to 3.
/// </summary>
public enum PassOverType
{
	None = 0,
	Small = 1,
	Medium = 2,
	Large = 3
}
