/// <summary>
/// Behaves as OpponentMotorControll1 does, since it inherits every member unchanged.
/// </summary>
public class OpponentMotorControll2 : OpponentMotorControll1
{
}
