using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ORTimer : MonoBehaviour
{
    /// <summary>
    /// This is the GameObject name used by CreateInstance and Execute when no name is given.
    /// </summary>
    public static string DefaultORTimerName = "ORTimer";
    //Класс синглтон. Свойство доступа к экземпляру класса.
    static ORTimer _instance;
    /// <summary>
    /// This holds the first ORTimer to run Awake; later ones destroy their GameObject.
    /// </summary>
    static public ORTimer Instance { get { return _instance; } }

    #region Static Variables
    public static ORTimerMode TimerDefaultMode;
    public static ORTimerOrder TimerDefaultOrder;
    public static float TimerDefaultInterval = 1.0f;
    /// <summary>
    /// These defaults are method names that SendMessage looks up on each listener.
    /// </summary>
    public static string OnTimerTickDefaultMessage = "OnTimerTick";
    public static string OnTimerPatternCompleteDefaultMessage = "OnTimerPatternComplete";
    public static string OnTimerCompleteDefaultMessage = "OnTimerComplete";
    #endregion


    #region Inspector Variables
    /// <summary>
    /// Field initializers read the static default when the component is created, so changing it
    /// later affects only new timers.
    /// </summary>
    public ORTimerMode mode = ORTimer.TimerDefaultMode; // Режим таймера.
    public ORTimerStart startOn; // Tell the timer to start on Awake, Start, or Manual call.
    public bool destroyOnComplete = true; // Разрушать ли таймер после того,
    // как он выполнит свои циклы.
    public bool dontDestroyOnLoad; // Не разрушать таймер, если загружается новая сцена.
    public ORTimerOrder OrderMode = ORTimer.TimerDefaultOrder; // Ascending or descending values (duration).
    #endregion

    #region Time Variables
    /// <summary>
    /// A value of 0 or less means the timer never completes. StartTimer overwrites this with its
    /// argument.
    /// </summary>
    public int count; // Количество циклов таймера.
    			// (Модификаторы Normal и Variable).
    public GameObject TimerObject; // кольцо таймера
    public TextMeshProUGUI TimerText; // текст ссылка на обьект
    public float interval = ORTimer.TimerDefaultInterval;
    // Время ожидания таймера. (Normal режим).
    #endregion
    #region Variable Time Variables
    public float[] intervals;
    // Массив, содержащий значения для пичного таймера (Variable режима).
    #endregion
    #region Messages
    // Сообщение для всех слушателей для каждого цикла таймера (все режимы).
    public string onTimerTickMessage = ORTimer.OnTimerTickDefaultMessage;
    // Сообщение для всех слушателей при заверешении цикла (Variable mode only).
    public string onTimerPatterCompleteMessage
        = ORTimer.OnTimerPatternCompleteDefaultMessage;
    // Сообщение для всех слушателей сообщающее, что таймер закончил свои циклы.
    public string onTimerCompleteMessage = ORTimer.OnTimerCompleteDefaultMessage;
    #endregion

    // Объект для слушателей события.
    public GameObject[] listeners;

    bool _running;          // Работает ли таймер.
    ORTimerMode _currentMode;    // Текущий режим. 
    int _currentCount;       // Номер текущего цикла.
    int _currentInterval;    // Номер текущего интервала.
    /// <summary>
    /// This is reset at every tick, so it holds the time of the last tick.
    /// </summary>
    float _startTime;        // Время запуска таймера.
    float _currentDuration;  // Выполнение времени с момента запуска.

    #region Static Methods

    /// <summary>
    /// Execute with interval=TimerDefaultInterval, count=1, onTimerCompleteMessage=OnTimerCompleteDefaultMessage
    /// </summary>
    /// <param name="listener">The listener for timer messages.</param>
    /// <returns>
    /// The ORTimer component.
    /// </returns>
    public static ORTimer Execute(GameObject listener)
    {
        return Execute(
            ORTimer.DefaultORTimerName,
            new GameObject[] { listener },
            TimerDefaultInterval,
            1,
            ORTimer.OnTimerCompleteDefaultMessage);
    }
    /// <summary>
    /// Execute with count=1
    /// </summary>
    /// <param name="listener">The listener for timer messages.</param>
    /// <param name="onTimerCompleteMessage">
    /// Message sent on each timer complete event.
    /// </param>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer Execute(GameObject listener, string onTimerCompleteMessage)
    {
        return Execute(
            ORTimer.DefaultORTimerName,
            new GameObject[] { listener },
            TimerDefaultInterval,
            1,
            onTimerCompleteMessage);
    }

    /// <summary>
    /// Execute with count=1
    /// </summary>
    /// <param name="listener">The listener for timer messages.</param>
    /// <param name="interval">The interval.</param>
    /// <param name="onTimerCompleteMessage">
    /// Message sent on each timer complete event.
    /// </param>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer Execute(
        GameObject listener, float interval, string onTimerCompleteMessage)
    {
        return Execute(
            ORTimer.DefaultORTimerName,
            new GameObject[] { listener },
            interval,
            1,
            onTimerCompleteMessage);
    }
    /// <summary>
    /// Execute
    /// </summary>
    /// <param name="listener">The listener for timer messages.</param>
    /// <param name="interval">The interval.</param>
    /// <param name="count">The count.</param>
    /// <param name="onTimerCompleteMessage">
    /// Message sent on each timer complete event.
    /// </param>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer Execute(
        GameObject listener, float interval, int count, string onTimerCompleteMessage)
    {
        return Execute(
            ORTimer.DefaultORTimerName,
            new GameObject[] { listener },
            interval,
            count,
            onTimerCompleteMessage);
    }
    /// <summary>
    /// Execute with interval=TimerDefaultInterval, count=1, onTimerCompleteMessage=OnTimerCompleteDefaultMessage
    /// </summary>
    /// <param name="name">The name of the timer.</param>
    /// <param name="listener">The listener for timer messages</param>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer Execute(string name, GameObject listener)
    {
        return Execute(
            name,
            new GameObject[] { listener },
            TimerDefaultInterval,
            1,
            ORTimer.OnTimerCompleteDefaultMessage);
    }
    /// <summary>
    /// Execute with interval=TimerDefaultInterval, count=1
    /// </summary>
    /// <param name="name">The name of the timer.</param>
    /// <param name="listener">The listener for timer messages.</param>
    /// <param name="onTimerCompleteMessage">
    /// Message sent on each timer complete event.
    /// </param>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer Execute(
        string name, GameObject listener, string onTimerCompleteMessage)
    {
        return Execute(
            name,
            new GameObject[] { listener },
            TimerDefaultInterval,
            1,
            onTimerCompleteMessage);
    }
    /// <summary>
    /// Execute with count=1
    /// </summary>
    /// <param name="name">The name of the timer.</param>
    /// <param name="listener">The listener for timer messages.</param>
    /// <param name="interval">The interval.</param>
    /// <param name="onTimerCompleteMessage">
    /// Message sent on each timer complete event.
    /// </param>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer Execute(
        string name, GameObject listener, float interval, string onTimerCompleteMessage)
    {
        return Execute(
            name,
            new GameObject[] { listener },
            interval,
            1,
            onTimerCompleteMessage);
    }
    /// <summary>
    /// Execute
    /// </summary>
    /// <param name="name">The name of the timer.</param>
    /// <param name="listener">The listener for timer messages.</param>
    /// <param name="interval">The interval.</param>
    /// <param name="count">The count.</param>
    /// <param name="onTimerCompleteMessage">
    /// Message sent on each timer complete event.
    /// </param>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer Execute(
        string name,
        GameObject listener,
        float interval,
        int count,
        string onTimerCompleteMessage)
    {
        return Execute(
            name,
            new GameObject[] { listener },
            interval,
            count,
            onTimerCompleteMessage);
    }
    /// <summary>
    /// Execute with interval=TimerDefaultInterval, count=1, onTimerCompleteMessage=OnTimerCompleteDefaultMessage
    /// </summary>
    /// <param name="listeners">The listeners for timer messages.</param>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer Execute(GameObject[] listeners)
    {
        return Execute(
            ORTimer.DefaultORTimerName,
            listeners,
            TimerDefaultInterval,
            1,
            ORTimer.OnTimerCompleteDefaultMessage);
    }
    /// <summary>
    /// Execute with interval=TimerDefaultInterval, count=1
    /// </summary>
    /// <param name="listeners">The listeners for timer messages.</param>
    /// <param name="onTimerCompleteMessage">
    /// Message sent on each timer complete event.
    /// </param>
    /// <returns>
    /// The ORTimer component.
    /// </returns>
    public static ORTimer Execute(GameObject[] listeners, string onTimerCompleteMessage)
    {
        return Execute(
            ORTimer.DefaultORTimerName,
            listeners,
            TimerDefaultInterval,
            1,
            onTimerCompleteMessage);
    }
    /// <summary>
    /// Execute with count=1
    /// </summary>
    /// <param name="listeners">The listeners for timer messages.</param>
    /// <param name="interval">The interval.</param>
    /// <param name="onTimerCompleteMessage">
    /// Message sent on each timer complete event.
    /// </param>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer Execute(
        GameObject[] listeners, float interval, string onTimerCompleteMessage)
    {
        return Execute(
            ORTimer.DefaultORTimerName,
            listeners,
            interval,
            1,
            onTimerCompleteMessage);
    }
    /// <summary>
    /// Execute
    /// </summary>
    /// <param name="listeners">The listeners for timer messages.</param>
    /// <param name="interval">The interval.</param>
    /// <param name="count">The count.</param>
    /// <param name="onTimerCompleteMessage">
    /// Message sent on each timer complete event.
    /// </param>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer Execute(
        GameObject[] listeners,
        float interval,
        int count,
        string onTimerCompleteMessage)
    {
        return Execute(
            ORTimer.DefaultORTimerName,
            listeners,
            interval,
            count,
            onTimerCompleteMessage);
    }
    /// <summary>
    /// Execute with interval=TimerDefaultInterval, count=1, onTimerCompleteMessage=OnTimerCompleteDefaultMessage
    /// </summary>
    /// <param name="name">The name of the timer.</param>
    /// <param name="listeners">The listeners for timer messages.</param>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer Execute(string name, GameObject[] listeners)
    {
        return Execute(
            name,
            listeners,
            TimerDefaultInterval,
            1,
            ORTimer.OnTimerCompleteDefaultMessage);
    }
    /// <summary>
    /// Execute with interval=TimerDefaultInterval, count=1
    /// </summary>
    /// <param name="name">The name of the timer.</param>
    /// <param name="listeners">The listeners for timer messages.</param>
    /// <param name="onTimerCompleteMessage">
    /// Message sent on each timer complete event.
    /// </param>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer Execute(
        string name, GameObject[] listeners, string onTimerCompleteMessage)
    {
        return Execute(
            name,
            listeners,
            TimerDefaultInterval,
            1,
            onTimerCompleteMessage);
    }
    /// <summary>
    /// Execute with count=1
    /// </summary>
    /// <param name="name">The name of the timer.</param>
    /// <param name="listeners">The listeners for timer messages.</param>
    /// <param name="interval">The interval.</param>
    /// <param name="onTimerCompleteMessage">
    /// Message sent on each timer complete event.
    /// </param>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer Execute(
        string name,
        GameObject[] listeners,
        float interval,
        string onTimerCompleteMessage)
    {
        return Execute(
            name,
            listeners,
            interval,
            1,
            onTimerCompleteMessage);
    }
    /// <summary>
    /// Execute
    /// </summary>
    /// <param name="name">The name of the timer.</param>
    /// <param name="listeners">The listeners for timer messages.</param>
    /// <param name="interval">The interval.</param>
    /// <param name="count">The count.</param>
    /// <param name="onTimerCompleteMessage">
    /// Message sent on each timer complete event.
    /// </param>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer Execute(
        string name,
        GameObject[] listeners,
        float interval,
        int count,
        string onTimerCompleteMessage)
    {
        // AddComponent runs Awake at once, before the fields below are set. startOn defaults to
        // Start, so StartTimer runs in Start with the values assigned here.
        ORTimer t = ORTimer.CreateInstance(name);
        // Execute always uses Normal mode, whatever TimerDefaultMode is set to.
        t.mode = ORTimerMode.Normal;
        t.listeners = listeners;
        t.count = count;
        t.interval = interval;
        t.onTimerTickMessage = ORTimer.OnTimerTickDefaultMessage;
        t.onTimerPatterCompleteMessage = ORTimer.OnTimerPatternCompleteDefaultMessage;
        t.onTimerCompleteMessage = onTimerCompleteMessage;
        return t;
    }
    /// <summary>
    /// Creates the ORTimer component instance.
    /// </summary>
    /// <returns>The ORTimer component.</returns>
    public static ORTimer CreateInstance()
    {
        return ORTimer.CreateInstance(ORTimer.DefaultORTimerName);
    }
    public static ORTimer CreateInstance(string name)
    {
        GameObject go = new GameObject(name);
        return go.AddComponent<ORTimer>();
    }
    #endregion

    #region Properties
    /// <summary>
    /// Get wheter this timer is running or not.
    /// </summary>
    /// <value>
    /// <c>true</c> if is running; otherwise, <c>false</c>.
    /// </value>
    public bool isRunning { get { return _running; } }
    /// <summary>
    /// Gets the current count of the timer pulse. In other words,
    /// how many times the timer has pulsed.
    /// </summary>
    /// <value>current count of the timer pulse</value>
    public float currentCount { get { return _currentCount; } }
    /// <summary>
    /// This is the index into intervals of the next interval, not a duration.
    /// </summary>
    public float currentInterval { get { return _currentInterval; } }
    /// <summary>
    /// This is 0 when intervals is null, so Variable mode refuses to start in that case.
    /// </summary>
    public int intervalsCount { get { return intervals == null ? 0 : intervals.Length; } }

    #endregion

    /// <summary>
    /// Destroy is deferred, so a duplicate still reaches the start check below.
    /// </summary>
    public void Awake()
    {
        //Setup singleton.
        if (_instance != null && _instance != this)
        {
            // This instance is a duplicate. Only a copy of a timer kept across scenes goes; a timer
            // made through Execute runs beside the primary one.
            if (dontDestroyOnLoad) Destroy(gameObject);
        }
        else
        {
            // This instance is the primary one.
            _instance = this;

            // Enforce singleton behavior.
            if (dontDestroyOnLoad)
            {
                // Unity applies this only to root objects. It is read only in Awake, so timers
                // made through Execute keep the default false.
                DontDestroyOnLoad(gameObject);
            }
        }
        //Start Timer?.
        if (startOn == ORTimerStart.Awake)
        {
            // Passing count back to StartTimer keeps the inspector value as the total.
            StartTimer(count);
        }

    }
    public void Start()
    {
        //Start Timer?.
        if (startOn == ORTimerStart.Start)
        {
            StartTimer(count);
        }

        // Timers made through Execute have no ring.
        if (TimerObject == null) return;
        //Time enabled check
        if (!ObjectiveManager.Instance.CurrentLevel.isTimeBase)
        {
            // Only the ring is hidden here; a timer already started keeps running and can still
            // end the level. This needs ObjectiveManager.Instance to be set.
            TimerObject.SetActive(false);

        }
        else
        {
            TimerObject.SetActive(true);
        }
    }
    // Main Timer function.
    public void Update()
    {
        // Return if timer is not running.
        if (!_running) return;
        // Interval.
        int iInterval = _currentInterval;
        // Check if the clip is over. Should we tick?
        if (Time.time - _startTime >= _currentDuration)
        {
            //Setup timer.
            _startTime = Time.time;

            // Depending on mode.
            if (_currentMode == ORTimerMode.Normal)
            {
                // _startTime was just set to this frame, so any time past the previous duration is
                // dropped, and each tick can land up to one frame late.
                _currentDuration = interval;
                // Count mode.
                if (OrderMode == ORTimerOrder.Ascending)
                {
                    // Normal mode moves the count before notifying, so a Descending timer started
                    // at 60 first shows 0:59.
                    _currentCount++; // Ascending or descending.
                }
                else
                {
                    _currentCount--;
                }
                // Notify listeners on pulse.
                NotifyTickEvent();
            }
            else
            {
                // Notify listeners on pulse.
                NotifyTickEvent();
                // Forward to next interval.
                iInterval += 1;
                // Reach the end of the pattern?
                if (iInterval >= intervalsCount)
                {
                    // Start interval pattern again.
                    iInterval = 0;
                    // Count mode.
                    if (OrderMode == ORTimerOrder.Ascending)
                    {
                        // In Variable mode the count moves once per full pass over intervals, not
                        // once per tick. For example, intervals {0.5, 0.5} give one count step per
                        // second.
                        _currentCount++; // Ascending or descending.
                    }
                    else
                    {
                        _currentCount--;
                    }
                    // Notify listeners on pattern.
                    NotifyPatternEvent();
                }
                // Setup next interval.
                _currentDuration = intervals[iInterval];
            }
            // Over?
            if (count > 0)
            {
                // Completion is checked only when count > 0, so a count of 0 or less never
                // completes. The value must leave 0..count, which takes count + 1 steps: a
                // Descending count of 3 with interval 1 shows 2, 1, 0, then completes at the
                // fourth tick.
                if ((_currentCount < 0) || (_currentCount > count))
                {
                    // Notify listeners on complete
                    NotifyCompleteEvent();
                    // Destroy?
                    if (destroyOnComplete)
                    {
                        // Destroy is deferred to the end of the frame, so listeners are notified
                        // first and the two assignments below still run.
                        Destroy(gameObject);
                    }
                    // Stop timer.
                    _running = false;
                }
            }
            // Set interval.
            _currentInterval = iInterval;
        }
    }

    #region Notifiers
    /// <summary>
    /// Notifies each listener on each tick event.
    /// </summary>
    void NotifyTickEvent()
    {
        // Internal calls.
        OnTimerTick();
        // Call listeners.
        foreach (GameObject listener in listeners)
        {
            // Listeners without a method of this name are skipped, and the timer passes itself as
            // the argument. The listeners array must not be null.
            listener.SendMessage(
                onTimerTickMessage, this, SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// Notifies each listener on pattern complete event.
    /// </summary>
    void NotifyPatternEvent()
    {
        // Internal calls.
        OnTimerPatternComplete();
        // Call listeners.
        foreach (GameObject listener in listeners)
        {
            listener.SendMessage(
                onTimerPatterCompleteMessage, this, SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// Notifies each listener on timer complete event.
    /// </summary>
    void NotifyCompleteEvent()
    {
        // Internal calls.
        OnTimerComplete();
        // Call listeners.
        foreach (GameObject listener in listeners)
        {
            listener.SendMessage(
                onTimerCompleteMessage, this, SendMessageOptions.DontRequireReceiver);
        }
    }
    #endregion

    #region Internal calls
    void OnTimerTick()
    {
        int iMinutes = Mathf.FloorToInt(currentCount / 60F);
        // The seconds left over after whole minutes: 125 gives 2 minutes and 5 seconds.
        int iSeconds = Mathf.FloorToInt(currentCount - (iMinutes * 60));

        // The completing tick arrives here before the completion check, with a value of -1 or
        // count + 1, so the display is shown as 0:00 rather than as a negative time.
        if (currentCount > count || currentCount < 0)
        {
            iMinutes = 0;
            iSeconds = 0;
        }   

        // Seconds are padded to two digits and minutes are not, so 125 shows as 2:05 and 600 as
        // 10:00.
        string niceTime = string.Format("{0:0}:{1:00}", iMinutes, iSeconds);
        if (TimerText != null) TimerText.text = niceTime;
    }

    void OnTimerPatternComplete()
    {

    }

    void OnTimerComplete()
    {
        print("Timer complete");
        // Only the primary timer ends the level; another timer made through Execute just tells its
        // listeners.
        if (_instance != this) return;
        ObjectiveManager.Instance.isTimeUp = true;
        ObjectiveManager.Instance.StartGameOver();
    }
    #endregion
    #region Start &  Stop & Methods

    public void StartTimer(int totalTime)
    {
        // Return if timer is already running.
        if (_running) return;
        // Set count.
        count = totalTime;
        // Setup timer settings.
        _startTime = Time.time;
        // The mode is copied only at start, so changing mode while running has no effect until the
        // next StartTimer.
        _currentMode = mode;
        // Depending on count mode, set corresponding start value.
        if (OrderMode == ORTimerOrder.Ascending)
        {
            _currentCount = 0;
        }
        else
        {
            // A Descending timer starts at the total and counts down toward zero.
            _currentCount = count;
        }
        // Setup current duration.
        if (_currentMode == ORTimerMode.Normal)
        {
            // interval is read again at every Normal tick, so changing it while running affects
            // the next tick.
            _currentDuration = interval;
        }
        else
        {
            if (intervalsCount == 0)
            {
                Debug.LogError("The pattern array must have at least one value");
                // This returns before _running is set, so the timer stays stopped, although count
                // and _startTime have already been changed.
                return;
            }
            _currentDuration = intervals[0];
        }
        // Flag as running.
        _running = true;
    }
    /// <summary>
    /// Resets the timer.
    /// </summary>
    public void ResetTimer()
    {
        // Depending on count mode, set corresponding start value.
        if (OrderMode == ORTimerOrder.Ascending)
        {
            // Only the count is reset; the running state, the elapsed time and the pattern
            // position stay as they are.
            _currentCount = 0;
        }
        else
        {
            _currentCount = count;
        }
    }
    /// <summary>
    /// Stops the timer.
    /// </summary>
    public void StopTimer()
    {
        // The count is kept, but the next StartTimer restarts it from its start value.
        _running = false;
    }
    #endregion
}
