/*
 * Serializable integer enums for participants, search bounds, join modes and variable types,
 * several with alias members that reuse an existing value. Because aliases share a value, ToString
 * on such a value returns one of its names, and Enum.Parse accepts every name.
 */
using System;


namespace norviNia.EProcess.Core
{
    [Serializable]
    public enum ParticipantType : int
    {
        SpecifiedHuman = 1,

        DelivererOfPreviousActivity = 3,

        ProcessInitiator = 5,

        SpecifiedPost = 7,

        SuperiorOfProcessInitiator = 9,

        SuperiorOfPreviousPerformer = 11,

        /// <summary>
        /// Members ending in V3 take the even numbers between the odd ones, and 30 to 38 after 29.
        /// </summary>
        SuperiorOfPreviousDelivererV3 = 12,

        SomeOfAllDepartments = 13,

        SomeOfSpecifiedDepartments = 15,

        SomeOfSpecifiedPosts = 17,

        SomeOfSpecifiedUnderlyingPostsV3 = 18,

        SomeInL2DepartmentOfInitiatorV3 = 30,

        SomeInL2DepartmentOfPreviousPerformerV3 = 31,

        SomeInL2DepartmentOfPreviousDelivererV3 = 32,

        SuperiorOfInitiatorsDepartmentV3 =33,

        SomeSuperiorOfInitiatorsDepartmentV3 = 34,

        SuperiorOfPreviousPerformersDepartmentV3 = 35,

        SomeSuperiorOfPreviousPerformersDepartmentV3 = 36,

        SuperiorOfPreviousDeliverersDepartmentV3 = 37,

        SomeSuperiorOfPreviousDeliverersDepartmentV3 = 38,

        /// <summary>
        /// These are listed after 38 but valued 19 to 29; the source order does not change any
        /// value.
        /// </summary>
        SomeOfProcessInitiatorsSuperiors = 19,

        SomeOfProcessInitiatorsCoordinates = 21,

        SomeOfProcessInitiatorsInferiors = 23,

        SomeOfPreviousPerformersSuperiors = 25,

        SomeOfPreviousPerformersCoordinates = 27,

        SomeOfPreviousPerformersInferiors = 29,

        SomeOfPreviousDeliverersSuperiorsV3 = 24,

        SomeOfPreviousDeliverersCoordinatesV3 = 26,

        SomeOfPreviousDeliverersInferiorsV3 = 28,

        AppAgent = 41,

        System = 43,

        // the names the process editor (norviNia.EProcess.Editor) uses for the same types
        AssignUser = SpecifiedHuman, ARRANGEMENT_PARTICIPANT_LIST = SpecifiedHuman,
        AssignPrivileges = SpecifiedPost, ARRANGEMENT_PARTICIPANT_VARIABLE = SpecifiedPost,
        ChoseInDepartment = SomeOfSpecifiedDepartments, COLLABORATION_PARTICIPANT_ASSIST = SomeOfSpecifiedDepartments,
        ChoseInPrivileges = SomeOfSpecifiedPosts, COLLABORATION_PARTICIPANT_VARIABLE = SomeOfSpecifiedPosts,
        /// <summary>
        /// Three aliases map to 13, so parsing any of them gives SomeOfAllDepartments.
        /// </summary>
        ChoseInAllDepartment = SomeOfAllDepartments, AllParticipant = SomeOfAllDepartments, AllMembers = SomeOfAllDepartments,
        DeliverPrivilege = DelivererOfPreviousActivity
    }

    [Serializable]
    public enum SpecifiedPostsSearchBound : int
    {
        /// <summary>
        /// None is 0, which is the value of an unset field of this type.
        /// </summary>
        None = 0,

        OneUser = 4,

        OneUserForEachPost = 8
    }

    [Serializable]
    public enum SynchronousJoinJointMode : int
    {
        /// <summary>
        /// Default is 0, so an unset field or default(SynchronousJoinJointMode) reads as Every.
        /// </summary>
        Default = 0,

        AnyOne = 1,

        HalfOrMajority = 2,

        Majority = 3,

        // the name the process editor (norviNia.EProcess.Editor) uses for the default, "all of them"
        Every = Default
    }

    [Serializable]
    public enum VariableType : int
    {
        /// <summary>
        /// The values are spaced 1, 11, 21, 23, so casting an unlisted int such as 2 gives an
        /// undefined member, which Enum.IsDefined detects.
        /// </summary>
        Decimal = 1,

        String = 11,

        Date = 21,

        Boolean = 23,

        // the names the process editor's flow properties (norviNia.EProcess.Editor) use
        NUMBER = Decimal, STRING = String, DATE = Date, BOOLEAN = Boolean
    }
}
