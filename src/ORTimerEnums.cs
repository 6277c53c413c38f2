using UnityEngine;

public enum ORTimerMode
{
    //Время срабатывает каждый раз через определенные интервалы.
    Normal,
    //Время срабатывает в соответствии с установленными интервалами, 
    //которые хранятся в массиве и их шаг может варьироваться. 
    //Этот режим также может симулировать синхронизацию пульса.
    Variable
}

/// <summary>
/// Ascending counts up from 0 and Descending counts down from count; both end once the value leaves
/// 0..count.
/// </summary>
public enum ORTimerOrder
{
    Ascending,
    Descending
}
public enum ORTimerStart
{
    //Таймер запускается в функции Start().
    Start,
    //Таймер запускается в функции Awake().
    Awake,
    //Таймер необходимо запустить через скриптинг.
    Manual
}
