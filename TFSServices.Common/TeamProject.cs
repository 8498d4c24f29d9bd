using System;
using System.Runtime.Serialization;


namespace TFSServices.Common
{
    #region Class TeamProjects
    /// <summary>
    /// The team projects class
    /// </summary>
    public class TeamProjects : System.Collections.Generic.List<TeamProject>
    {}
    #endregion

    #region Class TeamProject
    /// <summary>
    /// The team project class
    /// </summary>
	[KnownType(typeof(BuildType))]
    [DataContract]
    public class TeamProject
    {
        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public TeamProject()
        {
            // Starts every new project with an empty build list, so callers can add build types
            // without a null check. The data contract serializer does not run this constructor
            // when it reads a project back, so a deserialized project holds whatever list the
            // stream carried, or null if that member was absent. The public setter can also
            // replace the list with null, so code reading BuildTypes cannot rely on this default
            // alone.
            BuildTypes = new System.Collections.Generic.List<BuildType>();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
		[DataMember]
		public string Name { get; set; }

        /// <summary>
        /// Gets or sets the build typs.
        /// </summary>
        /// <value>The build types.</value>
		[DataMember]
		public System.Collections.Generic.List<BuildType> BuildTypes { get; set; }

        /// <summary> 
        /// Total number of active work items for this project. 
        /// </summary>
        /// <value>Active work items</value>
		[DataMember]
		public int ActiveItems { get; set; }

        /// <summary> 
        /// Total number of resolved work items for this project. 
        /// </summary>
        /// <value>Resolved work items</value>
		[DataMember]
		public int ResolvedItems { get; set; }

        /// <summary> 
        /// Total number of closed work items for this project. 
        /// </summary>
        /// <value>Closed work items</value>
		[DataMember]
		public int ClosedItems { get; set; }
        #endregion
    }
    #endregion

    #region Class BuildType
    /// <summary>
    /// The build type class
    /// </summary>
    [DataContract]
    public class BuildType
    {
        /// <summary>
        /// Gets or sets the last build.
        /// </summary>
        /// <value>The last build.</value>
		[DataMember]
		public DateTime LastBuild { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
		[DataMember]
		public string Name { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
		[DataMember]
		public string Status { get; set; }

        /// <summary>
        /// Gets or sets the no of consecutive build success / fails
        /// </summary>
        /// <value>The no of consecutive build success / fails</value>
		[DataMember]
		public int NumberOfConsecutiveBuilds { get; set; }
    }
    #endregion
}
