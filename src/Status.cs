/// <summary>
/// Values of BaseResponse.status.
/// </summary>
public enum Status
{
    Success = 1
}
