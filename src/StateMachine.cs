using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 状态机
/// 全局单例
/// </summary>
public class StateMachine
{
    /// <summary>
    /// States are keyed by name; a name registered twice keeps the first state, and only registered
    /// states can be switched to.
    /// </summary>
    private static Dictionary<string, IState> mStates = new Dictionary<string, IState>();    // 容纳状态的集合
    private static Stack<IState> mStateStack = new Stack<IState>();          // 状态栈，当前状态始终位于栈顶
    private static string mNextStateName;    // 下一个要切入的状态名
    private static string mLastStateName;    // 进入此状态之前的上一个状态名

    /// ------------------------------------------------------------------------
    /// <summary>
    /// 添加一个状态到集合
    /// </summary>
    /// <param name="_stateName"></param>
    /// <param name="_state"></param>
    private static void AddState(string _stateName, IState _state) {
		if (_stateName == null || _state == null) {
			return;
		}

		if (mStates.ContainsKey(_stateName)) {
			return;
		}

		// OnStateAdd runs once, when the state is first added; duplicates and nulls return before it.
		_state.OnStateAdd();
		mStates.Add(_stateName, _state);
	}

    /// ------------------------------------------------------------------------
    /// <summary>
    /// 从集合中移除一个状态
    /// </summary>
    /// <param name="_stateName"></param>
    private static IState RemoveState(string _stateName) {
		if (_stateName == null) {
			return null;
		}

		IState result = null;
		if (!mStates.TryGetValue(_stateName, out result)) {
			return null;
		}

		// OnStateRemove runs before removal, so a state is told it is leaving the set while still registered.
		result.OnStateRemove();
		mStates.Remove(_stateName);

		return result;
	}

    /// ------------------------------------------------------------------------
    /// <summary>
    /// 将状态机状态压入状态栈，并置为当前状态
    /// </summary>
    /// <param name="_state"></param>
    private static void PushState(IState _state) {
		if (_state == null) {
			return;
		}

		// The state being covered gets OnStatePause before the new one enters, so the two never run
		// OnStateEnter/OnStatePause out of order.
		if (mStateStack.Count > 0) {
			mStateStack.Peek().OnStatePause();
		}

		mStateStack.Push(_state);
		_state.OnStateEnter();
	}

    /// ------------------------------------------------------------------------
    /// <summary>
    /// 将状态机状态压入状态栈，并置为当前状态
    /// </summary>
    /// <param name="_stateName"></param>
    private static void PushStateByName(string _stateName) {
		if (_stateName == null) {
			return;
		}

		IState result = null;
		if (!mStates.TryGetValue(_stateName, out result)) {
			return;
		}

		PushState(result);
	}

    /// ------------------------------------------------------------------------
    /// <summary>
    /// 从状态栈中弹出一个状态
    /// </summary>
    /// <returns></returns>
    private static IState PopState() {
		if (mStateStack.Count == 0) {
			return null;
		}

		IState result = mStateStack.Pop();
		// The popped state gets OnStateExit first, then the state now on top gets OnStateResume.
		result.OnStateExit();

		if (mStateStack.Count > 0) {
			mStateStack.Peek().OnStateResume();
		}

		return result;
	}

    /// ------------------------------------------------------------------------
    /// <summary>
    /// 获取栈顶的当前状态
    /// </summary>
    /// <returns></returns>
    private static IState GetCurrentState() {
		if (mStateStack.Count <= 0) {
			return null;
		}

		return mStateStack.Peek();
	}

    /// ------------------------------------------------------------------------
    /// <summary>
    /// 直接清空状态栈
    /// </summary>
    public static void ClearStack() {
		while (mStateStack.Count > 0) {
			mStateStack.Pop().OnStateExit();
		}
	}


	/// ------------------------------------------------------------------------
	/// <summary>
	/// 注册所有状态，并压入启动状态
	/// </summary>
	public static void Init()
	{
		AddState(States.CStateLaunch.StateName, new States.CStateLaunch());
		AddState(States.CStateLogo.StateName, new States.CStateLogo());
		AddState(States.CStateDownload.StateName, new States.CStateDownload());
		AddState(States.CStateLogin.StateName, new States.CStateLogin());
		AddState(CStateHome.StateName, new CStateHome());
		AddState(States.CStateGame.StateName, new States.CStateGame());
		PushStateByName(States.CStateLaunch.StateName);
	}

	/// ------------------------------------------------------------------------
	/// <summary>
	/// 从集合中移除所有状态
	/// </summary>
	public static void RemoveAllStates()
	{
		RemoveState("CStateLaunch");
		RemoveState("CStateLogo");
		RemoveState("CStateDownload");
		RemoveState("CStateLogin");
		RemoveState("CStateHome");
		RemoveState("CStateGame");
	}

	public static void ChangeState(string _stateName, bool _clearStack = false)
	{
		if (_stateName == null)
		{
			return;
		}

		// The switch is only queued here; Update performs it on the next call unless _clearStack
		// forces it now.
		mNextStateName = _stateName;

		if (_stateName == "CStateGame")
		{
			// Entering a game first checks that the room's game can be loaded; if not, the request
			// is redirected to login.
			ClientProto.SC_CMD_ROOM_ENTER_body room_data = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
			if (room_data != null)
			{
				string gameid = room_data.gameid;

				if (!Singleton<GameManager>.GetInstance().HasGame(gameid))
				{
                    //非强更错误，不显示错误弹窗，直接过渡大厅页面随后再提示
                    PageManager.bas(PageManager.sn);

                    string reason = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LOAD_SCENE_ERROR);
                    reason = reason.Replace("{GAMENAME}", mr.bee(gameid));
                    reason = reason.Replace("{HC}", "\n");

                    // Coming from login, the message is shown at once in a box; otherwise it is
                    // stored on LoginManager for the login screen to show later.
                    if (mLastStateName == "CStateLogin")
						GameManager.ShowMessage(reason, GameManager.MessageType.enType_Box, string.Empty);
                    else
                        Singleton<LoginManager>.GetInstance().mBackLoginReason = reason;
                    
                    // Overrides the queued game state, so the failed game is never pushed.
                    mNextStateName = "CStateLogin";
					return;
				}
			}
		}


		// Despite its name, _clearStack does not empty the stack; it only makes the switch happen
		// immediately.
		if (_clearStack)
		{
			SwitchToNextState();
		}
	}

	/// ------------------------------------------------------------------------
	/// <summary>
	/// 此方法应在主循环中不停调用，只有当上一个状态运行完成后，才进入下一个状态
	/// </summary>
	public static void Update()
	{
		if (mNextStateName != null)
		{
			SwitchToNextState();
		}

		IState state = GetCurrentState();
		if (state != null)
		{
			state.OnStateUpdate();
		}
	}

    /// ------------------------------------------------------------------------
    /// <summary>
    /// 切换到下一个要切入的状态
    /// </summary>
    private static void SwitchToNextState()
    {
		IState result = null;
		mStates.TryGetValue(mNextStateName, out result);
		// Recorded even when the name is not registered, so GetCurrentStateName can return a name
		// that never became current.
		mLastStateName = mNextStateName;
		mNextStateName = null;

		if (result == null)
		{
			return;
		}

		// Peek throws if the stack is empty, so at least one state must already be on the stack
		// before the first switch.
		if (result == mStateStack.Peek())
		{
			return;
		}

		// 弹出当前状态，再压入目标状态
		PopState();

		PushState(result);
	}


	/// ------------------------------------------------------------------------
	/// <summary>
	/// 获取当前状态
	/// </summary>
	public static string GetCurrentStateName()
	{
		// Returns the last requested name, not the name of the state on top of the stack.
		return mLastStateName;
	}
}
