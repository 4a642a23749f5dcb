// Stand-in for the car controller's settings asset (RCC_Settings), outside code that can't be had
// here: only the setting the scripts change.
public class RCC_Settings
{
	public bool useAccelerometerForSteering;
}
