/// <summary>
/// The Sunwukong sword's trajectory; it swaps between the daily and skill look like Hattori's.
/// </summary>
public class SunwukongTrajectory : HattoriTrajectory {
}
