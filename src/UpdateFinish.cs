//资源检查更新检查完成之后的回调函数
public delegate void UpdateFinish();
