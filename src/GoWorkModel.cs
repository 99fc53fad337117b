/// <summary>
/// 打工挣钱
/// </summary>
public class GoWorkModel
{
}
