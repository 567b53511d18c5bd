/// <summary>
/// 入力した値の検証方法を定義する
/// </summary>
/// <remarks>
/// 文字型変数が数値として可能な値かチェックするメソッドを提供します。
/// このクラスは継承できません。
/// </remarks>
public sealed class Validation
{
  public static bool IsNumeric(string stTarget)
  {
    // The parsed value is discarded; only whether parsing succeeds matters.
    double dNum;
    // NumberStyles.Any accepts signs, white space, thousands separators, currency symbols,
    // exponents and parentheses, and the null provider uses the current culture.
    return double.TryParse(stTarget,
                           System.Globalization.NumberStyles.Any,
                           null,
                           out dNum);
  }

  public static bool IsNumeric(object oTarget)
  {
    // ToStringメソッドを呼び出して文字型変数にします。
    // oTargetの値がnullの場合はNullReferenceExceptionが発生します。
    // 従って、次のように文字型変数として渡します。
    // IsNumeric(object)ではなく
    // IsNumeric(string)のメソッドを呼びます
    return IsNumeric(oTarget.ToString());
  }


}
