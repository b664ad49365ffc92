/// <summary>
/// Posted with "Weather".
/// </summary>
public enum WeatherCondition {
	Sunny,
	Rainy,
	Snowing
}
