/// <summary>
/// A two-valued state, Active or Inactive, in that order, so Active is 0.
/// </summary>
public enum FunctionStats {
	Active,
	Inactive
}
