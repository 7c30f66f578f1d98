using System;

using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices.Taurus
{
  /// <summary>
  /// 터우러스 스티커/라벨 자료에 대한 선언 및 정의를 제공합니다.
  /// </summary>
  public class TaurusSticker : Sticker
  {
    #region 상수

    /// <summary>
    /// 저장할 수 있는 스티커 라인의 수.
    /// </summary>
    /// <value>저장할 수 있는 스티커 라인의 수.</value>
    public const int TaurusLineCount = 18;
    /// <summary>
    /// 스티커 라인의 길이.
    /// </summary>
    /// <value>스티커 라인의 길이.</value>
    public const int TaurusLineLength = 11;
    /// <summary>
    /// 스티커 라인 번호 시작 인덱스.
    /// </summary>
    /// <value>스티커 라인 번호 시작 인덱스.</value>
    public const int TaurusLineBase = 1;

    #endregion

    #region 생성자/소멸자

    /// <summary>
    /// Creates a <see cref="TaurusSticker" /> class's instance.
    /// </summary>
    public TaurusSticker()
      : base(TaurusSticker.TaurusLineCount, TaurusSticker.TaurusLineLength,
      TaurusSticker.TaurusLineBase) { }

    #endregion

    #region public 클래스 메서드

    /// <summary>
    /// 스티커 숫자 자료 적용.
    /// </summary>
    /// <param name="lineNumber">스티커 라인 번호.</param>
    /// <param name="value">라인 자료 값.</param>
    /// <returns>에러 코드.</returns>
    /// <remarks>터우러스 장비 계열에서는 숫자 자료 적용을 사용하지 않음.</remarks>
    public override DevicePackageError SetLine(int lineNumber, long value)
    {
      // Numeric writes are always refused for this device, so SetLine(int, string) is the only way
      // to store a line.
      return DevicePackageError.Err_Sticker_Format;
    }

    /// <summary>
    /// 스티커 숫자 자료 반환.
    /// </summary>
    /// <param name="lineNumber">스티커 라인 번호.</param>
    /// <returns>항상 -1.</returns>
    /// <remarks>터우러스 장비 계열에서는 숫자 자료 반환을 사용하지 않음.</remarks>
    public override long GetLineLength(int lineNumber)
    {
      // Reading a line as a number is not supported here, so this always returns -1.
      return -1;
    }

    /// <summary>
    /// 터우러스 명령 응답 스티커 자료 적용.
    /// </summary>
    /// <param name="lpszLine">'n: xxxxxxxxxxx' 형태의 응답 자료.</param>
    /// <remarks>
    /// ':' 앞의 라인 번호가 0이 아니면 ':' 뒤의 숫자 문자만 모아 해당 라인에 적용한다.
    /// </remarks>
    public void SetTaurusLine(string lpszLine)
    {
      int nLineNum;
      string str = String.Empty;
      int i = 0;

      i = lpszLine.IndexOf(':');
      if (i < 0)
        return;

      // The text before ':' must be an integer, otherwise Int32.Parse throws. Line 0 is skipped.
      nLineNum = Int32.Parse(lpszLine.Substring(0, i));
      if (nLineNum == 0)
        return;
      i++;

      // String copy.
      while (i < lpszLine.Length)
      {
        // Only the digits after ':' are kept. For example, "3: 12-34 56" sets line 3 to "123456".
        // SetLine still applies the range and length checks, and its error code is ignored.
        if (Char.IsDigit(lpszLine[i]))
          str += lpszLine[i];
        i++;
      }
      // Apply the line.
      this.SetLine(nLineNum, str);
    }

    /// <summary>
    /// 스티커 자료 포맷 확인.
    /// </summary>
    /// <returns>에러가 발생한 스티커 라인 번호.</returns>
    /// <remarks>
    /// <para>각각의 라인에서 후행하는 '-' 및 'x' 문자를 제거한 후 확인.</para>
    /// <para>라인이 비어 있거나, 길이를 초과하거나, 숫자 이외의 문자가 포함되면 해당 라인 번호를 반환.</para>
    /// </remarks>
    public override int CheckFormat()
    {
      string str = new string(this.GetLineBuffer());
      int i;

      for (i = 0, this.ErrorLine = -1; i < this.LineCount && this.ErrorLine < 0; i++)
      {
        str = new string(this.GetLineBuffer(i * (this.LineLength + 1)));
        // Unlike the base check, there is no value-range limit here. A line that is empty after
        // trimming counts as an error.
        str = str.TrimEnd('-', 'x');

        // 빈 라인 확인.
        if (str.Length == 0)
        {
          this.ErrorLine = i;
          break;
        }
        // 라인 길이 확인.
        if (str.Length > this.LineLength)
        {
          this.ErrorLine = i;
          break;
        }

        // 숫자 혼재 확인. (make sure not containing non-numbers)
        if (!this.IsNum(str))
        {
          this.ErrorLine = i;
          break;
        }
      }

      if (this.ErrorLine >= 0)
        return this.ErrorLine + this.LineBase;

      return this.ErrorLine;
    }

    #endregion
  }
}
