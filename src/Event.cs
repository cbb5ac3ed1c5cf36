using UnityEngine;

/// <summary>
/// 事件函数定义
/// </summary>
public delegate void EventHandlerFunction();

public delegate void DataEventHandlerFunction(CEvent e);
