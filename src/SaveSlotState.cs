/// <summary>
/// One save slot as GameSettings stores it; isEmpty, zoneInd, enemieType and difficulty hold the
/// values of GameSettings' enums.
/// </summary>
public class SaveSlotState
{
    public int isEmpty;
    public int zoneInd;
    public int enemieType;
    public int difficulty;
    public int enemieKillCount;
    public int progress;
}
