/*
 * Enumerations of states and kinds with explicit numeric values; SessionResult and InstanceType
 * use long as their underlying type.
 */
namespace BelviRo
{
    /// <summary>
    /// No member is zero, so default(SessionResult) matches none of the named values.
    /// </summary>
    public enum SessionResult : long
    {
        PreTrialPrepartionComplete = 1,
        Delayed = 2,
        Recess = 3,
        Stay = 4,
        DecisionMade = 5,
        Session = 6
    }

    
    public enum NoticeType
    {
        DecisionCommingIntoEffect = 1,
        FeeReturned = 2,
        DocumentAbsence = 3,
        DessionDate = 4


    }

    
   


    public enum ActPersonDictionaryType
    {
        NA = 0,

        Person = 1,

        LegalPerson = 2
    }

    /// <summary>
    /// Work is zero, so default(TaskIngoingState) is Work.
    /// </summary>
    public enum TaskIngoingState
    {
        // работа над поручением
        Work = 0,
        // подготовлен ответ
        Solved = 1,
        // отказано (отклонено)
        NotSolved = 2,
        // задание отменено, ответ не требуется
        Canceled = 3
    }

    /// <summary>
    /// Canceled is 4 here but 3 in TaskIngoingState, so casting a value between the two enums
    /// changes its meaning.
    /// </summary>
    public enum TaskOutgoingState
    {
        NotSend = 0,

        NotSolved = 1,

        SolvedPartially = 2,

        Solved = 3,
        // задание отменено, ответ не требуется
        Canceled = 4
    }

    public enum ActIssue
    {
        OtherDisputes = 1,

        StateLandControl = 2,

        CadastralValuation = 3,

        EconomicDisputes = 4,

        WorkDisputes = 5,

        CitizensTreatment = 6,

        CadastralControl = 7,

        RegisterRights = 8
    }

    /// <summary>
    /// Only one member, 3, is declared; other numbers cast to ActStatus have no name.
    /// </summary>
    public enum ActStatus
    {
        DecisionMade = 3
    }

    public enum CaseState
    {
        NA = 0,

        Active = 1,

        Archive = 2,

        Deleted = 3,

        Purged = 4
    }

    public enum EmployeeType
    {
        Executor = 1,

        CoExecutor = 2
    }

    public enum InstanceState
    {
        Active = 1,

        Deleted = 2
    }

    /// <summary>
    /// Common.GetNameInstance gives labels only for 1 to 7; Act, which is 0, gets none.
    /// </summary>
    public enum InstanceType : long
    {
        Act = 0,

        FirstInstance = 1,

        Appeal = 2,

        Cassation = 3,

        WatchSubject = 4,

        WatchSupCourt = 5,

        Execution = 6,

        Common = 7
    }

    public enum PersonType
    {
        Claimant = 1,

        Defendant = 2,

        Interested = 3,

        ThirdParty = 4
    }
}
