/*
 * Data for one scheduled notification, serialized to XML for storage.
 */
using System;

namespace CubeXNA;

public class LocalNotification
{
	public string Title { get; set; }

	public string Message { get; set; }

	public string Id { get; set; }

	public DateTime NotifyTime { get; set; }
}
