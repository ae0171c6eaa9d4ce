/// <summary>
/// Serializable class with only an empty constructor; it holds no data.
/// </summary>
[System.Serializable]
public class AtionList {
	public AtionList () {
		
	}
}
