using System.Collections.Generic;

namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// Decoded ReadObjects response. The decoder fills objects with the successfully read objects;
  /// objectResults is the same list in the shape the requests hand to their callers, or null when
  /// no object was read.
  /// </summary>
  public class ReadObjectServiceResult
  {
    public eResponseCode responseCode;
    public eServiceResult serviceResult;
    public List<ObjectDesc> objects;
    public ushort objectCount;

    public ReadObjectResult[] objectResults
    {
      get
      {
        if (this.objects == null || this.objects.Count == 0)
        {
          return null;
        }

        ReadObjectResult[] results = new ReadObjectResult[this.objects.Count];
        for (int i = 0; i < this.objects.Count; i++)
        {
          ObjectDesc obj = this.objects[i];
          results[i] = new ReadObjectResult
          {
            result = (eReadWriteObj)obj.result,
            objectID = obj.objectID,
            length = obj.objectLength,
            value = obj.dataValue
          };
        }
        return results;
      }
    }
  }
}
