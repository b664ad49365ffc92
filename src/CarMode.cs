/// <summary>
/// Ignition state, posted with "Klemme15".
/// </summary>
public enum CarMode {
	Off,
	IgnitionOn,
	EngineOn
}
