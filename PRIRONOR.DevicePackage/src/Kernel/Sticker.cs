using System;

namespace PRIRONOR.DevicePackage.Kernel
{
  /// <summary>
  /// 스티커/라벨 자료에 대한 선언 및 정의를 제공합니다.
  /// </summary>
  public class Sticker
  {
    #region 상수

    /// <summary>
    /// 최대 스티커 라인 값.
    /// </summary>
    protected const int MaxLineValue = 1048575;

    #endregion

    #region 속성

    /// <summary>
    /// 라인 총 수.
    /// </summary>
    /// <value>라인 총 수.</value>
    public int LineCount { get; set; }
    /// <summary>
    /// 라인 최대 길이.
    /// </summary>
    /// <value>라인 최대 길이.</value>
    public int LineLength { get; set; }
    /// <summary>
    /// 에러 라인.
    /// </summary>
    /// <value>에러 라인.</value>
    public int ErrorLine { get; set; }
    /// <summary>
    /// 라인 시작 기준.
    /// </summary>
    /// <value>라인 시작 기준.</value>
    public int LineBase { get; set; }

    #endregion

    #region 필드

    /// <summary>
    /// 라인 자료 저장 공간.
    /// </summary>
    /// <value>라인 자료 저장 공간.</value>
    private char[] lineBuffer;
    /// <summary>
    /// 스티커 체크섬.
    /// </summary>
    /// <value>스티커 체크섬.</value>
    private int checkSum;

    #endregion

    #region 생성자/소멸자

    /// <summary>
    /// Creates a <see cref="Sticker" /> class's instance.
    /// </summary>
    /// <param name="lineCount">라인 총 수.</param>
    /// <param name="lineLength">라인 최대 길이.</param>
    /// <param name="lineBase">라인 시작 기준.</param>
    public Sticker(int lineCount, int lineLength, int lineBase)
    {
      // ErrorLine and checkSum start at -1, which means no error and no checksum.
      this.LineCount = lineCount;
      this.LineLength = lineLength;
      this.ErrorLine = -1;
      this.LineBase = lineBase;
      this.checkSum = -1;

      // 라인 버퍼 할당.
      this.lineBuffer = new char[this.LineCount * (this.LineLength + 1)];
      // 라인 자료 구조화.
      for (int i = 0; i < this.LineCount; i++)
      {
        // Each line occupies LineLength + 1 characters, with the extra slot for a '\0' terminator.
        // For 18 lines of 11 characters the buffer is 18 × 12 = 216 characters.
        int j;
        // 라인 초기화.
        for (j = 0; j < this.LineLength; j++)
          this.lineBuffer[i * (this.LineLength + 1) + j] = 'x';
        // The line is filled with 'x' and terminated, and then its first character is set to '\0'.
        // A new line therefore reads as empty, while the rest of its slots keep the 'x' filler.
        this.lineBuffer[i * (this.LineLength + 1) + j] = '\0';
        // 라인 비움.
        this.lineBuffer[i * (this.LineLength + 1)] = '\0';
      }
    }

    /// <summary>
    /// Creats a <see cref="Sticker" /> class's instance with line base equal to 0.
    /// </summary>
    /// <param name="lineCount">라인 총 수.</param>
    /// <param name="lineLength">라인 최대 길이.</param>
    public Sticker(int lineCount, int lineLength)
      : this(lineCount, lineLength, 0) { }

    #endregion

    #region 내부 인터페이스

    #region 스티커 라인 자료 – 라인 버퍼 (LineBuffer)

    /// <summary>
    /// 스티커 각 라인 자료의 버퍼 반환.
    /// </summary>
    /// <returns>스티커 각 라인 자료가 포함되어 있는 버퍼 저장 공간.</returns>
    public char[] GetLineBuffer()
    {
      // 버퍼 정보 전체 반환.
      return this.lineBuffer;
    }

    /// <summary>
    /// 스티커 라인 자료의 버퍼 반환.
    /// </summary>
    /// <param name="index">라인 버퍼 시작 인덱스.</param>
    /// <remarks>
    /// 숫자 이외의 문자는 '\0'으로 대체하여 반환한다.
    /// </remarks>
    /// <returns>스티커 라인 자료의 버퍼.</returns>
    public char[] GetLineBuffer(int index)
    {
      // index is the buffer offset of the line's first character, normally line × (LineLength +
      // 1), not a line number. Every non-digit, including the 'x' filler and '-', comes back as
      // '\0'.
      char[] lb = new char[this.LineLength];
      for (int i = 0; i < this.LineLength; i++)
      {
        if (Char.IsDigit(this.lineBuffer[index + i]))
          lb[i] = this.lineBuffer[index + i];
        else
          lb[i] = '\0';
      }
      return lb;
    }

    #endregion

    #region 스티커 체크섬 (CheckSum)

    /// <summary>
    /// 스티커 체크섬 값 반환.
    /// </summary>
    /// <returns>스티커 체크섬 값.</returns>
    public int GetCheckSum()
    {
      return this.checkSum;
    }

    /// <summary>
    /// 스티커 체크섬 값 적용.
    /// </summary>
    /// <param name="value">스티커 체크섬 값.</param>
    public void SetCheckSum(int value)
    {
      this.checkSum = value;
    }

    #endregion

    #region 스티커 에러 라인 (ErrorLine)

    /// <summary>
    /// 스티커 에러 라인 적용.
    /// </summary>
    /// <param name="value">에러 라인.</param>
    public void SetErrorLine(int value)
    {
      this.ErrorLine = value;
    }

    #endregion

    #endregion

    #region public 클래스 메서드

    /// <summary>
    /// 스티커 자료 포맷 확인.
    /// </summary>
    /// <returns>에러가 발생한 스티커 라인 번호.</returns>
    /// <remarks>
    /// 스티커의 각 라인 중에서 숫자 이외의 문자, 각 라인 자료의 규격을 초과하는 수의 경우
    /// 해당 라인 번호를 반환한다.
    /// </remarks>
    public virtual int CheckFormat()
    {
      // This full-buffer string is overwritten in the loop before it is ever read.
      string str = new string(this.GetLineBuffer());
      int i;
      long value;
      int ret;

      // The loop stops at the first faulty line. That line's index is kept in ErrorLine.
      for (i = 0, value = 0, this.ErrorLine = -1; i < this.LineCount && this.ErrorLine < 0; i++)
      {
        int j;
        str = new string(this.GetLineBuffer(i * (this.LineLength + 1)));
        str = str.TrimEnd('-', 'x');
        // Anything from the first non-numeric character onward is dropped. When that character is
        // at position 0, the string is kept whole and IsNum below rejects it.
        j = Utilities.IndexOfNonNumeric(str);
        if (j > 0)
          str = str.Substring(0, j);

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

        // 라인의 값이 허용 범위 내인지 확인.
        try
        {
          // Parse failures other than format errors are also caught here, such as overflow or an
          // empty line. They mark the line as faulty instead of throwing.
          value = Int64.Parse(str);
        }
        catch
        {
          this.ErrorLine = i;
          break;
        }
        // A line must hold a value from 0 to 1048575. Unlike the other checks, a value out of
        // range does not break out of the loop; the loop condition ends it instead.
        if (value < 0 || value > Sticker.MaxLineValue)
        {
          this.ErrorLine = i;
        }
      }

      // The error is returned as a line number in the caller's numbering, with LineBase added. The
      // value -1 means every line passed.
      if (this.ErrorLine >= 0)
        ret = this.ErrorLine + this.LineBase;
      else
        ret = this.ErrorLine;

      return ret;
    }

    /// <summary>
    /// 스티커 자료 삭제.
    /// </summary>
    public void Clear()
    {
      int i, length = 0;

      for (i = 0; i < this.LineCount; i++)
      {
        // The length passed is the number of characters from this line to the end of the buffer,
        // which is the room left for the copy.
        length = this.LineCount * (this.LineLength + 1) - i * (this.LineLength + 1);
        Utilities.CharBufferCopy(this.lineBuffer, i * (this.LineLength + 1), length,
          "--------------".ToCharArray(), -1);
      }
    }

    /// <summary>
    /// 스티커 문자열 자료 적용.
    /// </summary>
    /// <param name="lineNumber">스티커 라인 번호.</param>
    /// <param name="line">라인 자료.</param>
    /// <returns>에러 코드.</returns>
    public DevicePackageError SetLine(int lineNumber, string line)
    {
      char[] lb = this.GetLineBuffer();
      int length, i;

      // 라인 번호 정리...
      lineNumber -= this.LineBase;

      // Line numbers use LineBase, so with a base of 1 the valid numbers are 1 to LineCount.
      if (lineNumber < 0 || lineNumber >= this.LineCount)
        return DevicePackageError.Err_Sticker_Format;

      length = line.Length;
      // A line that is too long, empty or non-numeric is stored as "-" with a terminator, so the
      // slot is marked as rejected and does not keep old data.
      if (length > this.LineLength)
      {
        // 빈 라인 표시.
        lb[lineNumber * (this.LineLength + 1)] = '-';
        // 스티커 라인 종료 표시.
        lb[lineNumber * (this.LineLength + 1) + 1] = '\0';

        return DevicePackageError.Err_Sticker_Format;
      }
      if (length == 0)
      {
        // 빈 라인 표시.
        lb[lineNumber * (this.LineLength + 1)] = '-';
        // 스티커 라인 종료 표시.
        lb[lineNumber * (this.LineLength + 1) + 1] = '\0';

        return DevicePackageError.Err_Sticker_EmptyLine;
      }

      if (!IsNum(line))
      {
        // 빈 라인 표시.
        lb[lineNumber * (this.LineLength + 1)] = '-';
        // 스티커 라인 종료 표시.
        lb[lineNumber * (this.LineLength + 1) + 1] = '\0';

        return DevicePackageError.Err_Sticker_Format;
      }

      // 문자열 배열로 변환.
      char[] tmp = line.ToCharArray();

      // NOTE: 라인 시작 위치부터 문자열 쓰기, 마지막에 종료 문자 추가.
      i = lineNumber * (this.LineLength + 1);
      // The text is written with one extra slot for '\0'. Because length is at most LineLength,
      // the write never spills into the next line.
      for (int j = 0; j < tmp.GetLength(0) + 1; j++)
      {
        if (j == tmp.GetLength(0))
          lb[i + j] = '\0';
        else
          lb[i + j] = tmp[j];
      }

      // No error.
      return DevicePackageError.Err_None;
    }

    /// <summary>
    /// 스티커 숫자 자료 적용.
    /// </summary>
    /// <param name="lineNumber">스티커 라인 번호.</param>
    /// <param name="value">라인 자료 값.</param>
    /// <returns>에러 코드.</returns>
    public virtual DevicePackageError SetLine(int lineNumber, long value)
    {
      return this.SetLine(lineNumber, value.ToString());
    }

    /// <summary>
    /// 스티커 라인 자료 반환.
    /// </summary>
    /// <param name="lineNumber">스티커 라인 번호.</param>
    /// <returns>라인 자료.</returns>
    /// <remarks>
    /// 각 라인의 자료에서 후행하는 '\0' 문자를 제거한 후 반환한다. 라인 번호가 범위를 벗어나면
    /// 전체 버퍼 자료를 반환한다.
    /// </remarks>
    public string GetLine(int lineNumber)
    {
      // An out-of-range line number returns the whole buffer, not an error.
      lineNumber -= this.LineBase;
      string ret = String.Empty;

      if (lineNumber < 0 || lineNumber >= this.LineCount)
      {
        // Return the sticker sources.
        ret = new String(this.GetLineBuffer());
        return ret.TrimEnd('\0');
      }

      ret = new string(this.GetLineBuffer(lineNumber * (this.LineLength + 1)));
      ret = ret.TrimEnd('\0');
      return ret.TrimEnd('\0');
    }

    /// <summary>
    /// 스티커 숫자 자료 반환.
    /// </summary>
    /// <param name="lineNumber">스티커 라인 번호.</param>
    /// <returns>라인 자료 값.</returns>
    public virtual long GetLineLength(int lineNumber)
    {
      long ret = 0;
      string str;
      int index;

      lineNumber -= this.LineBase;

      if (lineNumber < 0 || lineNumber >= this.LineCount)
        return -1;

      str = new string(this.GetLineBuffer(lineNumber * (this.LineLength + 1)));
      // The trim may leave digits from earlier content when a shorter line has been written over a
      // longer one. The buffer from GetLineBuffer has already turned non-digits into '\0'.
      str = str.TrimEnd('x', '\0', '-');

      // 잘못된 꼬리표 문자 제거.
      index = Utilities.IndexOfNonNumeric(str);
      if (index > 0)
        str = str.Substring(0, index);

      if (str.Length > this.LineLength)
        return -1;

      // A lone "0" is the only way to return 0. Any other value that parses to 0, or fails to
      // parse, returns -1.
      if (str.Length == 1 && str[0] == '0')
        return 0;

      try
      {
        ret = Int64.Parse(str);
      }
      catch
      {
        // 오류.
      }

      if (ret == 0)
        return -1;

      // Return value...
      return ret;
    }

    #endregion
    /// <summary>
    /// Only FormatException is caught, so an overflowing string throws OverflowException to the
    /// caller. A null string throws ArgumentNullException.
    /// </summary>
    public bool IsNum(string lpszStr)
    {
      try
      {
        Int64.Parse(lpszStr);
        return true;
      }
      catch (FormatException)
      {
        return false;
      }
    }


  }
}
