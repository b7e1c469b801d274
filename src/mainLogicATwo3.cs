/// <summary>
/// The football game's next draw time and stake, kept as the card game keeps them.
/// </summary>
public class mainLogicATwo3 : mainLogicATwo
{
}
