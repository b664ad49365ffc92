/// <summary>
/// The panel's functions: each names a button, its LED and the knob's active content.
/// </summary>
public enum LedName {
	Temperature,
	FanStrength,
	FanDirection,
	Dual,
	Off,
	AC,
	AirSealed,
	WindowsHeaterFront,
	WindowsHeaterRear,
	SeatCoolerDriver,
	SeatHeaterDriver,
	SeatCoolerPassenger,
	SeatHeaterPassenger
}
