/// <summary>
/// Declares no members, so it rides as OpponentMotorControll1 does.
/// </summary>
public class OpponentMotorControll3 : OpponentMotorControll1
{
}
