/*
 * Builds report columns and filters for claims and acts. Each filter method casts the incoming
 * query to claims, adds one Where clause chosen by the comparison and returns it as a plain
 * IQueryable; comparisons it does not handle leave the query unchanged. The expression builders
 * make a lambda parameter, build a body over navigation properties, wrap both in a typed lambda
 * and pass it to Caster.Expr. None of the methods read dataContext.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Dynamic;
using System.Linq.Expressions;
using System.Reflection;
using TelraDor;

namespace BelviRo.TemplatedReports.Models
{
    public partial class FieldType
    {

        #region Filter - Payment sum remaining

        public static Expression Get_PaymentsSumRemaining(VeltatecDataContext dataContext)
        {
            // This one parameter instance is used in both the body and the lambda at the end; a
            // second Parameter call with the same name would give an unbound variable.
            ParameterExpression param = Expression.Parameter(typeof(T_ACT), "x");

            #region Лямда выражение
            // Signs each payment: outgoing ones subtract. For example, an incoming 100 and an
            // outgoing 30 give 100 + (-30) = 70. A null PaymentSum makes the product null, and
            // Enumerable.Sum over decimal? skips nulls.
            Expression<Func<T_PAYMENT, decimal?>> summMax =
                c => (c.IsOutgoing
                    ? -1
                    : 1) * c.PaymentSum;
            #endregion

            // Builds x.T_PAYMENTs.Where(c => c.IsRemoved != true).Sum(summMax). The only type
            // argument is T_PAYMENT, and the decimal? selector picks the Sum overload. Using !=
            // true keeps payments whose IsRemoved is false or null.
            Expression selectExpr =
                Expression.Call(
                    typeof(Enumerable),
                    "Sum",
                    new Type[] { typeof(T_PAYMENT) },
                    Expression.Call(
                        typeof(Enumerable),
                        "Where",
                        new Type[] { typeof(T_PAYMENT) },
                        Expression.Property(param, typeof(T_ACT), "T_PAYMENTs"),
                        (Expression<Func<T_PAYMENT, bool>>)(c => c.IsRemoved != true)
                    ),
                    summMax
            );

            return Caster.Expr<T_ACT, decimal?>(
                Expression.Lambda<Func<T_ACT, decimal?>>(selectExpr, param)
            );
        }

        #endregion


        #region Filter - Fee

        /// <summary> Fee </summary>
        public static IQueryable Get_Fee(IQueryable query, ReportFilterComparison comparison, Object filterParameter, VeltatecDataContext dataContext)
        {
            // The query must hold T_CLAIM rows. Any other element type makes the as cast yield
            // null.
            var data = query as IQueryable<T_CLAIM>;
            // A parameter that is not a boxed decimal becomes null. The C# lifted operators then
            // make <, >, <= and >= false for every row.
            decimal? prm = filterParameter as decimal?;

            // Comparisons not listed here add no Where clause, so all rows pass.
            switch (comparison)
            {
                case ReportFilterComparison.Equal:
                    data = data.Where(x => x.FeeSum == prm);
                    break;
                case ReportFilterComparison.NotEqual:
                    data = data.Where(x => x.FeeSum != prm);
                    break;
                case ReportFilterComparison.LessThan:
                    data = data.Where(x => x.FeeSum < prm);
                    break;
                case ReportFilterComparison.GreaterThan:
                    data = data.Where(x => x.FeeSum > prm);
                    break;
                case ReportFilterComparison.LessThanOrEqual:
                    data = data.Where(x => x.FeeSum <= prm);
                    break;
                case ReportFilterComparison.GreaterThanOrEqual:
                    data = data.Where(x => x.FeeSum >= prm);
                    break;
            }

            return data;
        }

        #endregion

        #region Filter - Оплачено


        /// <summary> Оплачено </summary>
        public static IQueryable Get_Paid(IQueryable query, ReportFilterComparison comparison, Object filterParameter, VeltatecDataContext dataContext)
        {
            // Same precondition and parameter handling as Get_Fee, applied to PaidSum.
            var data = query as IQueryable<T_CLAIM>;
            decimal? prm = filterParameter as decimal?;

            switch (comparison)
            {
                case ReportFilterComparison.Equal:
                    data = data.Where(x => x.PaidSum == prm);
                    break;
                case ReportFilterComparison.NotEqual:
                    data = data.Where(x => x.PaidSum != prm);
                    break;
                case ReportFilterComparison.LessThan:
                    data = data.Where(x => x.PaidSum < prm);
                    break;
                case ReportFilterComparison.GreaterThan:
                    data = data.Where(x => x.PaidSum > prm);
                    break;
                case ReportFilterComparison.LessThanOrEqual:
                    data = data.Where(x => x.PaidSum <= prm);
                    break;
                case ReportFilterComparison.GreaterThanOrEqual:
                    data = data.Where(x => x.PaidSum >= prm);
                    break;
            }

            return data;

        }

        #endregion

        #region Filter - Стадия


        /// <summary> Стадия</summary>
        public static IQueryable Get_ClaimStage(IQueryable query, ReportFilterComparison comparison, Object filterParameter, VeltatecDataContext dataContext)
        {
            // Claims are matched by stage ids picked in an object selector. The parameter must be
            // an ObjectSelectorFilterParameter, otherwise osfp is null and the next line throws.
            IQueryable<T_CLAIM> data = query as IQueryable<T_CLAIM>;
            ObjectSelectorFilterParameter osfp = filterParameter as ObjectSelectorFilterParameter;
            // The ids are copied into a list so that the query captures a fixed set instead of
            // re-reading the selector.
            List<long> ids = osfp.ObjectDefinitions.Select(x => x.Id).ToList();

            if (comparison == ReportFilterComparison.Equal)
            {
                // Equal means membership, and claims with no stage never match. An empty id list
                // therefore returns no rows.
                data = data.Where(x => x.ClaimStageId != null && ids.Contains(x.ClaimStageId.Value));
            }
            else if (comparison == ReportFilterComparison.NotEqual)
            {
                // NotEqual is the exact complement of Equal, so it includes claims with a null
                // stage. An empty id list returns every row.
                data = data.Where(x => x.ClaimStageId == null || !ids.Contains(x.ClaimStageId.Value));
            }

            return data;
        }

        #endregion

        #region Ведомство++


        public static Expression Select_Department(VeltatecDataContext dataContext)
        {
            ParameterExpression param = Expression.Parameter(typeof(T_CLAIM), "x");

            // Builds new DepartmentStruct { ShortName = x.T_MINISTRY_DEPARTMENT.ShortName, Name =
            // x.T_MINISTRY_DEPARTMENT.NAME }. Bind is given each property's setter found by name.
            // If a property is renamed, GetMethod returns null and Bind throws when this runs.
            Expression selectExpr =
                Expression.MemberInit(
                    Expression.New(typeof(DepartmentStruct)),
                        //// ShortName
                    Expression.Bind(typeof(DepartmentStruct).GetMethod("set_ShortName"),
                        Expression.Property(
                            Expression.Property(param, typeof(T_CLAIM), "T_MINISTRY_DEPARTMENT"),
                            typeof(T_MINISTRY_DEPARTMENT), "ShortName")),
                        //// Name
                    Expression.Bind(typeof(DepartmentStruct).GetMethod("set_Name"),
                        Expression.Property(
                            Expression.Property(param, typeof(T_CLAIM), "T_MINISTRY_DEPARTMENT"),
                            typeof(T_MINISTRY_DEPARTMENT), "NAME"))
                    );

            // The typed lambda over param is the value handed to Caster.Expr.
            return Caster.Expr<T_CLAIM, DepartmentStruct>(
                Expression.Lambda<Func<T_CLAIM, DepartmentStruct>>(selectExpr, param)
            );
        }

        #endregion

        #region Судья++

        public static Expression Select_Judge(VeltatecDataContext dataContext)
        {
            ParameterExpression param = Expression.Parameter(typeof(T_CLAIM), "x");

            // Same pattern as Select_Department: the claim's T_MINISTRY_EMPLOYEE supplies SURNAME,
            // NAME and PATRONYMIC to the Surname, Name and Patronymic setters, which are looked up
            // by name.
            Expression selectExpr =
                Expression.MemberInit(
                    Expression.New(typeof(EmployeeStruct)),
                        //// SURNAME
                    Expression.Bind(typeof(EmployeeStruct).GetMethod("set_Surname"),
                        Expression.Property(
                            Expression.Property(param,
                                typeof(T_CLAIM),
                                "T_MINISTRY_EMPLOYEE"), typeof(T_MINISTRY_EMPLOYEE), "SURNAME")),
                        //// NAME
                    Expression.Bind(typeof(EmployeeStruct).GetMethod("set_Name"),
                         Expression.Property(
                            Expression.Property(param,
                                typeof(T_CLAIM),
                                "T_MINISTRY_EMPLOYEE"), typeof(T_MINISTRY_EMPLOYEE), "NAME")),
                        //// PATRONYMIC
                    Expression.Bind(typeof(EmployeeStruct).GetMethod("set_Patronymic"),
                         Expression.Property(
                            Expression.Property(param,
                                typeof(T_CLAIM),
                                "T_MINISTRY_EMPLOYEE"), typeof(T_MINISTRY_EMPLOYEE), "PATRONYMIC"))
                    );

            return Caster.Expr<T_CLAIM, EmployeeStruct>(
                Expression.Lambda<Func<T_CLAIM, EmployeeStruct>>(selectExpr, param)
            );
        }

        #endregion

        #region Обжаловано в++

        /// <summary> Обжаловано в </summary>
        public static IQueryable Get_DisputeCategory(IQueryable query, ReportFilterComparison comparison, Object filterParameter, VeltatecDataContext dataContext)
        {
            // This mirrors Get_ClaimStage but works on DisputId. The parameter must be an
            // ObjectSelectorFilterParameter.
            IQueryable<T_CLAIM> data = query as IQueryable<T_CLAIM>;
            ObjectSelectorFilterParameter osfp = filterParameter as ObjectSelectorFilterParameter;

            List<long> ids = osfp.ObjectDefinitions.Select(x => x.Id).ToList();

            if (comparison == ReportFilterComparison.Equal)
            {
                // Only claims with a non-null DisputId that appears in the list pass.
                data = data.Where(x => x.DisputId != null && ids.Contains(x.DisputId.Value));
            }
            else if (comparison == ReportFilterComparison.NotEqual)
            {
                // Claims with no DisputId pass together with those whose id is not selected. Other
                // comparisons fall through and return the query unchanged.
                data = data.Where(x => x.DisputId == null || !ids.Contains(x.DisputId.Value));
            }

            return data;
        }

        #endregion
    }
}
