/// <summary>
/// 用于对付自动倒车镜头
/// </summary>
public enum CameraParamType
{
    /// <summary>
    /// Zero is the default, so an unset field means no camera parameter replacement.
    /// </summary>
    无 = 0,
    替换相机参数加自动恢复, // 摄像机只改变镜头角度等参数，不改变相机移动参数
}
