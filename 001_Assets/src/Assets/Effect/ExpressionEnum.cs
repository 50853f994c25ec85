/// <summary>
/// Three expression kinds with implicit values 0, 1 and 2, in order.
/// </summary>
public enum ExpressionEnum
{
    express_happy,
    express_newscore,
    express_doubleclick,
}
