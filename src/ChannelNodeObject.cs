/*
 * Holds one chat channel's connection details. The constructor turns the two counts into a display
 * string and parses the port text into a number.
 */
using BackEnd;
using LitJson;

public class ChannelNodeObject
{
	public BackEnd.Chat.ChannelType	type;

	public string                   channel_uuid;

	public string					participants;
	public int						joinedUserCount;
	public int						maxUserCount;

	public string					host;
	public ushort					port;

	public string					alias;

	public ChannelNodeObject
	(
		BackEnd.Chat.ChannelType type ,
		string uuid                   ,
		int joinedUser  ,
		int maxUser     ,
		string host     ,
		string port     ,
		string alias
	)
	{
		this.type				= type			;
		this.channel_uuid		= uuid			;

		this.joinedUserCount	= joinedUser	;
		this.maxUserCount		= maxUser		;
		// For 3 joined users of 10, this gives 3/10.
		this.participants		= joinedUser.ToString()	+ "/" + maxUser.ToString();

		this.host				= host			;
		// ushort.Parse throws on text that is not a whole number from 0 to 65535.
		this.port				= ushort.Parse(port);

        this.alias = alias;
	}
}
