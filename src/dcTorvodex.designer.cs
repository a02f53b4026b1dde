#pragma warning disable 1591

using System.Data.Linq.Mapping;

[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="Torvodex")]
public partial class dcTorvodexDataContext : System.Data.Linq.DataContext
{
	
	private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
	
	#region Extensibility Method Definitions
	partial void OnCreated();
	#endregion
	
	public dcTorvodexDataContext() : 
			base(global::System.Configuration.ConfigurationManager.ConnectionStrings["TorvodexConnectionString"].ConnectionString, mappingSource)
	{
		OnCreated();
	}
	
	public System.Data.Linq.Table<tMember> tMembers
	{
		get
		{
			return this.GetTable<tMember>();
		}
	}
}

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tMembers")]
public partial class tMember
{
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
	public int member_id { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(100)")]
	public string email { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(100)")]
	public string password { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
	public int admin_level { get; set; }
}
#pragma warning restore 1591
