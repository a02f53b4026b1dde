#pragma warning disable 1591

using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="TorvodexMarket")]
public partial class dcMarketDataContext : System.Data.Linq.DataContext
{
	
	private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
	
	#region Extensibility Method Definitions
	partial void OnCreated();
	#endregion
	
	public dcMarketDataContext() : 
			base(global::System.Configuration.ConfigurationManager.ConnectionStrings["TorvodexMarketConnectionString"].ConnectionString, mappingSource)
	{
		OnCreated();
	}
	
	public dcMarketDataContext(string connection) : 
			base(connection, mappingSource)
	{
		OnCreated();
	}
	
	public dcMarketDataContext(System.Data.IDbConnection connection) : 
			base(connection, mappingSource)
	{
		OnCreated();
	}
	
	public dcMarketDataContext(string connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) : 
			base(connection, mappingSource)
	{
		OnCreated();
	}
	
	public dcMarketDataContext(System.Data.IDbConnection connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) : 
			base(connection, mappingSource)
	{
		OnCreated();
	}
	
	public System.Data.Linq.Table<Category> Categories
	{
		get
		{
			return this.GetTable<Category>();
		}
	}
	
	public System.Data.Linq.Table<PurchasingItem> PurchasingItems
	{
		get
		{
			return this.GetTable<PurchasingItem>();
		}
	}
	
	public System.Data.Linq.Table<Included> Includeds
	{
		get
		{
			return this.GetTable<Included>();
		}
	}
	
	public System.Data.Linq.Table<Related> Relateds
	{
		get
		{
			return this.GetTable<Related>();
		}
	}
	
	public System.Data.Linq.Table<State> States
	{
		get
		{
			return this.GetTable<State>();
		}
	}
	
	public System.Data.Linq.Table<Country> Countries
	{
		get
		{
			return this.GetTable<Country>();
		}
	}
	
	public System.Data.Linq.Table<vOrderItem> vOrderItems
	{
		get
		{
			return this.GetTable<vOrderItem>();
		}
	}
	
	public System.Data.Linq.Table<Purchasing> Purchasings
	{
		get
		{
			return this.GetTable<Purchasing>();
		}
	}
	
	public System.Data.Linq.Table<aspnet_Membership> aspnet_Memberships
	{
		get
		{
			return this.GetTable<aspnet_Membership>();
		}
	}
	
	public System.Data.Linq.Table<Item> Items
	{
		get
		{
			return this.GetTable<Item>();
		}
	}
}

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Categories")]
public partial class Category : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	private int _Id;
	
	private System.Nullable<int> _ParentId;
	
	private string _Category1;
	
	private System.Nullable<int> _Sort;
	
	private string _ImgUrl;
	
	private string _OverUrl;
	
	private string _Color;
	
	private string _IconUrl;
	
	#region Extensibility Method Definitions
	partial void OnCreated();
	partial void OnIdChanging(int value);
	partial void OnIdChanged();
	partial void OnParentIdChanging(System.Nullable<int> value);
	partial void OnParentIdChanged();
	partial void OnCategory1Changing(string value);
	partial void OnCategory1Changed();
	partial void OnSortChanging(System.Nullable<int> value);
	partial void OnSortChanged();
	partial void OnImgUrlChanging(string value);
	partial void OnImgUrlChanged();
	partial void OnOverUrlChanging(string value);
	partial void OnOverUrlChanged();
	partial void OnColorChanging(string value);
	partial void OnColorChanged();
	partial void OnIconUrlChanging(string value);
	partial void OnIconUrlChanged();
	#endregion
	
	public Category()
	{
		OnCreated();
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
	public int Id
	{
		get
		{
			return this._Id;
		}
		set
		{
			if ((this._Id != value))
			{
				this.OnIdChanging(value);
				this.SendPropertyChanging();
				this._Id = value;
				this.SendPropertyChanged("Id");
				this.OnIdChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentId", DbType="Int")]
	public System.Nullable<int> ParentId
	{
		get
		{
			return this._ParentId;
		}
		set
		{
			if ((this._ParentId != value))
			{
				this.OnParentIdChanging(value);
				this.SendPropertyChanging();
				this._ParentId = value;
				this.SendPropertyChanged("ParentId");
				this.OnParentIdChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Category", Storage="_Category1", DbType="NVarChar(50)")]
	public string Category1
	{
		get
		{
			return this._Category1;
		}
		set
		{
			if ((this._Category1 != value))
			{
				this.OnCategory1Changing(value);
				this.SendPropertyChanging();
				this._Category1 = value;
				this.SendPropertyChanged("Category1");
				this.OnCategory1Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sort", DbType="Int")]
	public System.Nullable<int> Sort
	{
		get
		{
			return this._Sort;
		}
		set
		{
			if ((this._Sort != value))
			{
				this.OnSortChanging(value);
				this.SendPropertyChanging();
				this._Sort = value;
				this.SendPropertyChanged("Sort");
				this.OnSortChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ImgUrl", DbType="VarChar(255)")]
	public string ImgUrl
	{
		get
		{
			return this._ImgUrl;
		}
		set
		{
			if ((this._ImgUrl != value))
			{
				this.OnImgUrlChanging(value);
				this.SendPropertyChanging();
				this._ImgUrl = value;
				this.SendPropertyChanged("ImgUrl");
				this.OnImgUrlChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OverUrl", DbType="VarChar(255)")]
	public string OverUrl
	{
		get
		{
			return this._OverUrl;
		}
		set
		{
			if ((this._OverUrl != value))
			{
				this.OnOverUrlChanging(value);
				this.SendPropertyChanging();
				this._OverUrl = value;
				this.SendPropertyChanged("OverUrl");
				this.OnOverUrlChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Color", DbType="VarChar(10)")]
	public string Color
	{
		get
		{
			return this._Color;
		}
		set
		{
			if ((this._Color != value))
			{
				this.OnColorChanging(value);
				this.SendPropertyChanging();
				this._Color = value;
				this.SendPropertyChanged("Color");
				this.OnColorChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IconUrl", DbType="VarChar(255)")]
	public string IconUrl
	{
		get
		{
			return this._IconUrl;
		}
		set
		{
			if ((this._IconUrl != value))
			{
				this.OnIconUrlChanging(value);
				this.SendPropertyChanging();
				this._IconUrl = value;
				this.SendPropertyChanged("IconUrl");
				this.OnIconUrlChanged();
			}
		}
	}
	
	public event PropertyChangingEventHandler PropertyChanging;
	
	public event PropertyChangedEventHandler PropertyChanged;
	
	protected virtual void SendPropertyChanging()
	{
		if ((this.PropertyChanging != null))
		{
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}
	
	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Items")]
public partial class Item
{
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
	public int Id { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(100)")]
	public string Name { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Money")]
	public System.Nullable<decimal> Price { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit")]
	public System.Nullable<bool> Active { get; set; }
}

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Included")]
public partial class Included
{
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
	public int Id { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
	public int ItemId { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
	public int IncludedId { get; set; }
}

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Related")]
public partial class Related
{
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
	public int Id { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
	public int ItemId { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
	public int RelatedId { get; set; }
}

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.States")]
public partial class State
{
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
	public int Id { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50)")]
	public string Name { get; set; }
}

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Countries")]
public partial class Country
{
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
	public int Id { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50)")]
	public string Name { get; set; }
}

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Purchasing")]
public partial class Purchasing
{
	[global::System.Data.Linq.Mapping.ColumnAttribute(AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
	public int Id { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
	public int MemberID { get; set; }
}

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PurchasingItems")]
public partial class PurchasingItem
{
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
	public int Id { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
	public int PurchId { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
	public int ItemId { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
	public int Quantity { get; set; }
}

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vOrderItems")]
public partial class vOrderItem
{
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
	public int PurchId { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
	public int ItemId { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(100)")]
	public string Name { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
	public int Quantity { get; set; }
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Money")]
	public System.Nullable<decimal> Price { get; set; }
}

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.aspnet_Membership")]
public partial class aspnet_Membership
{
}
#pragma warning restore 1591
