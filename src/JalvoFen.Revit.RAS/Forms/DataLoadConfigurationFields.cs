/*
 * Carries load settings as public fields: two flags that start false, and a path that the second
 * constructor sets.
 */
namespace JalvoFen.Revit.RAS.Forms
{
	public class DataLoadConfigurationFields
	{
		public bool RoomFromProject = false;
		public bool SpaceFromProject = false;
		
		public string Path = string.Empty;
		public DataLoadConfigurationFields()
		{
			
		}
		public DataLoadConfigurationFields(string path)
		{
			 Path = path;
		}
	}
}
