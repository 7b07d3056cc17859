using System.Collections.Generic;
/// <summary>
/// Playable item: Begin starts playback and the OnEnd delegates are called when it finishes.
/// </summary>
public interface IPlay
{
    /// <summary>
    /// 开始播放
    /// </summary>
    void Begin();

    /// <summary>
    /// 播放结束时回调
    /// </summary>
    List<EventDelegate> OnEnd { get; }
}
