using System;
using PRIRONOR.DevicePackage.Events;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.DevicePackage.Kernel
{
  /// <summary>
  /// 장비 상호 연관되는 일련의 활동을 구현합니다.
  /// </summary>
  public class Activity : IEventDriverClient
  {
    #region 이벤트

    /// <summary>
    /// 종료 이벤트가 발생되는 대리자.
    /// </summary>
    public event ActivityTerminatedEventHandler Terminated;
    /// <summary>
    /// 갱신 이벤트가 발생되는 대리자.
    /// </summary>
    public event ActivityUpdatedEventHandler    Updated;

    #endregion

    #region 속성

    /// <summary>
    /// 작동 결과 상태 저장 공간.
    /// </summary>
    /// <value>작동 결과 상태 저장 공간.</value>
    public ActivityResult           Result { get; set; }

    /// <summary>
    /// 작동 종료.
    /// </summary>
    /// <value><b>true</b>, 작동 종료 상태; 그렇지 않으면 <b>false</b>.</value>
    public bool                     Done { get; set; }
    /// <summary>
    /// 장비 제어 개체.
    /// </summary>
    /// <value>장비 제어 개체.</value>
    public Devices.Device          DeviceContext { get { return this.myDevice; } }

    /// <summary>
    /// 작동 시작.
    /// </summary>
    /// <value><b>true</b>, 작동 시작 상태; 그렇지 않으면 <b>false</b>.</value>
    public bool                     Started { get; set; }

    #endregion

    #region 필드

    /// <summary>
    /// 장비 제어 개체.
    /// </summary>
    /// <value>장비 제어 개체.</value>
    private Device      myDevice;

    /// <summary>
    /// 갱신 이벤트 발생 동기화 개체.
    /// </summary>
    private object      syncObj = new object();

    #endregion

    #region 생성자/소멸자

    /// <summary>
    /// Creates a <see cref="Activity" /> class's instance.
    /// </summary>
    public Activity()
    {
      // 장비 제어 개체 참조 할당.
      myDevice = DeviceManager.Instance.CurrentDevice;

      // Result is set before any handler can run, so Update() never passes a null result.
      this.Result = new ActivityResult();

      // This activity handles the events.
      this.Terminated += new ActivityTerminatedEventHandler(RaiseTerminatedEvent);
      // The activity subscribes to its own events, so subclasses react through OnUpdatedEvent and
      // OnTerminatedEvent. End() removes these subscriptions too.
      this.Updated += new ActivityUpdatedEventHandler(RaiseUpdatedEvent);

      // Flush the input channel.
      if (this.DeviceContext != null && this.DeviceContext.Interface != null)
        this.DeviceContext.Interface.Flush();
    }

    #endregion

    #region Member functions.

    // Utility member functions...

    #region Update trigger

    /// <summary>
    /// 핸들러의 작동을 통해 갱신 이벤트 발생.
    /// </summary>
    public virtual void Update()
    {
      // Raising the event under the lock makes concurrent Update calls deliver one at a time. A
      // handler that blocks for a long time holds up every other updater.
      lock (this.syncObj)
      {
        ActivityUpdatedEventHandler handler = this.Updated;
        if (handler != null)
          handler(this, new UpdatedEventArgs(this.Result));
      }
    }

    /// <summary>
    /// 핸들러의 작동을 통해 갱신 이벤트 발생.
    /// </summary>
    /// <param name="state">작동 상태를 나타내는 열거형 상수.</param>
    public virtual void Update(ActivityEventState state)
    {
      // The state is stored in the shared Result, so it stays there after the event and is seen by
      // later updates and by End().
      this.Result.State = state;
      this.Update();
    }

    #endregion

    #region 장비 작동 관련

    /// <summary>
    /// 사건 발생에 따른 갱신 핸들러.
    /// </summary>
    /// <param name="sender">이벤트 생산자 개체.</param>
    /// <param name="e">이벤트 핸들러 인자 개체.</param>
    public virtual void UpdateEvent(object sender, EventArgs e) { }

    /// <summary>
    /// 사건 발생을 전달하는 핸들러.
    /// </summary>
    /// <param name="sender">이벤트 생산자 개체.</param>
    /// <param name="e">이벤트 핸들러 인자 개체.</param>
    public virtual void DispatchEvent(object sender, EventArgs e) { }

    #endregion

    #region 작동 실행/종료

    /// <summary>
    /// 작동 종료 처리.
    /// </summary>
    public virtual void End()
    {
      // 종료 이벤트 발생.
      if (this.Terminated != null)
        this.Terminated(this, new TerminatedEventArgs(this.Result));
      // 이벤트 갱신 핸들러 해제.
      if (this.Updated != null)
      {
        // null이 아닌 대상만 핸들러 전제... 핸들러 잔존 시키지 않도록~!
        Delegate[] delegates = this.Updated.GetInvocationList();

        // Every subscriber is removed, including this class's own handler. After End(), Update
        // raises nothing.
        foreach (Delegate d in delegates)
          this.Updated -= d as ActivityUpdatedEventHandler;
      }
      // 종료 핸들러 해제.
      if (this.Terminated != null)
      {
        // null이 아닌 대상만 핸들러 전제... 핸들러 잔존 시키지 않도록~!
        Delegate[] delegates = this.Terminated.GetInvocationList();

        foreach (Delegate d in delegates)
          this.Terminated -= d as ActivityTerminatedEventHandler;
      }
    }

    /// <summary>
    /// 작동 실행.
    /// </summary>
    /// <param name="args">실행 인자.</param>
    /// <returns><b>true</b>, 실행 성공; 그렇지 않으면 <b>false</b>.</returns>
    public virtual bool Execute(params object[] args)
    {
      // The base activity does nothing and reports failure. Subclasses override this method to
      // start real work.
      return false;
    }

    #endregion

    /// <summary>
    /// 종료 이벤트 발생 메서드.
    /// </summary>
    /// <param name="sender">이벤트 생산자 개체.</param>
    /// <param name="e">작동 종료 이벤트 인자.</param>
    protected virtual void OnTerminatedEvent(object sender, TerminatedEventArgs e)
    {
    }
    /// <summary>
    /// 갱신 이벤트 발생 메서드.
    /// </summary>
    /// <param name="sender">이벤트 생산자 개체.</param>
    /// <param name="e">작동 갱신 이벤트 인자 개체.</param>
    protected virtual void OnUpdatedEvent(object sender, UpdatedEventArgs e)
    {
    }

    #endregion
    
    #region Intrinsic member functions.

    /// <summary>
    /// 갱신 발생 핸들러.
    /// </summary>
    /// <param name="sender">갱신을 생산하는 개체.</param>
    /// <param name="e">갱신 핸들러 인자 개체.</param>
    private void RaiseUpdatedEvent(object sender, UpdatedEventArgs e)
    {
      OnUpdatedEvent(sender, e);
    }
    /// <summary>
    /// 작동 종료 발생 핸들러.
    /// </summary>
    /// <param name="sender">종료 통보를 생산하는 개체.</param>
    /// <param name="e">종료 핸들러 인자 개체.</param>
    private void RaiseTerminatedEvent(object sender, TerminatedEventArgs e)
    {
      OnTerminatedEvent(sender, e);
    }

    #endregion
  }
}
