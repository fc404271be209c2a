/// <summary>
/// Water quality levels from Low (0) to High, and water movement types.
/// </summary>
public enum WaterQuality {High=2, Medium=1, Low=0}
public enum WaterMovementType {directional, island , flowmap , still}
